/*
 * Keeps events in memory and mirrors them to a JSON file named by the app settings. The
 * constructor loads that file if it exists, and Add and Update rewrite the whole file after each
 * change.
 */
using System.Collections.Generic;
using Alderex.Core.Infrastructure;
using Alderex.Core.SystemProxies;
using Newtonsoft.Json;
using Formatting=Newtonsoft.Json.Formatting;

namespace Alderex.Core
{
    public class LocalEventStorage : IEventStorage
    {
        private readonly IList<Event> events;
        private readonly IFileProxy file;
        private readonly string storageFile;

        public LocalEventStorage(IFileProxy file, IAppSettings appSettings)
        {
            this.file = file;
            storageFile = appSettings.LocalEventStorageFile;
            if(!file.Exists(storageFile))
            {
                events = new List<Event>();
                return;
            }
            var localStoredEvents=file.ReadAllText(storageFile);
            // Invalid JSON throws here. A file holding JSON null makes DeserializeObject return
            // null, and the List constructor then throws.
            events = new List<Event>(JsonConvert.DeserializeObject<Event[]>(localStoredEvents));
        }

        public void Add(Event evt)
        {
            events.Add(evt);
            SaveEvents();
        }

        /// <summary>
        /// Copies attributes into the first stored event with a matching Id. If none matches,
        /// nothing changes, but the file is still rewritten.
        /// </summary>
        public void Update(Event evt)
        {
            for(int i=0; i<Events.Count;i++)
            {
                if (Events[i].Id != evt.Id)
                    continue;
                Events[i].CopyAttributesFrom(evt);
                break;
            }
            SaveEvents();
        }

        /// <summary>
        /// Returns the live list, so changes made through it reach the file only at the next Add or
        /// Update.
        /// </summary>
        public IList<Event> Events
        {
            get
            {
                return events;
            }
        }

        private void SaveEvents()
        {
            var jsonString = JsonConvert.SerializeObject(events, Formatting.Indented);
            file.WriteAllText(storageFile, jsonString);
        }
    }
}
