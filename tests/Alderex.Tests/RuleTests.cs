/*
 * Checks the period parser, the choice of which cached events are due, how an update keeps or
 * drops a snooze, the address found in an event title, and the JSON round trip of the settings.
 * Nothing here starts the program. EventCache runs on the in-memory storage and fixed clock
 * defined at the end of the file.
 */
using System;
using System.IO;
using System.Linq;
using Alderex.Core;
using Alderex.Core.Infrastructure;
using Alderex.Core.Settings;
using Alderex.Core.SystemProxies;
using Alderex.Flows.Event;
using Newtonsoft.Json;
using Xunit;

namespace Alderex.Tests
{
    /// <summary>
    /// The rules that the reminder jobs rest on, with no running program.
    /// </summary>
    public class RuleTests
    {
        private readonly NaturalTimeSpanParser parser = new NaturalTimeSpanParser();

        [Fact]
        public void SnoozePeriodsAreParsedAndSummed()
        {
            // 1.5 hours gives 1:30:00. Several parts are summed whether they are split by commas
            // or spaces, so the next line is 2 d + 3 h + 10 min.
            Assert.Equal(new TimeSpan(1, 30, 0), parser.TryParse("1.5 hours"));
            Assert.Equal(new TimeSpan(2, 3, 10, 0), parser.TryParse("2 days, 3 hours 10 minutes"));
            // Weeks count as seven days: 1.5 × 7 = 10.5 days.
            Assert.Equal(TimeSpan.FromDays(10.5), parser.TryParse("1.5 weeks"));
            // An unknown word, an unknown unit and empty text each give null rather than zero.
            Assert.Null(parser.TryParse("soon-ish"));
            Assert.Null(parser.TryParse("5 parsecs"));
            Assert.Null(parser.TryParse(""));
        }

        [Fact]
        public void PeriodsAreFlattenedForTheReminder()
        {
            // Seconds are dropped, so 11:20 reads as 11 minutes. One of a unit is singular, and
            // the parts are joined with commas.
            Assert.Equal("11 minutes", parser.Flatten(new TimeSpan(0, 11, 20)));
            Assert.Equal("1 day, 2 hours, 1 minute", parser.Flatten(new TimeSpan(1, 2, 1, 0)));
            // A negative period shorter than a minute reads as now, while whole negative minutes
            // read as overdue.
            Assert.Equal("now", parser.Flatten(TimeSpan.FromSeconds(-30)));
            Assert.Equal("5 minutes overdue", parser.Flatten(TimeSpan.FromMinutes(-5)));
        }

        [Fact]
        public void OnlyPendingEventsStartingInThePeriodAndSnoozesThatRanOutAreDue()
        {
            var now = new DateTime(2026, 12, 14, 10, 0, 0);
            var storage = new MemoryEventStorage();
            var cache = new EventCache(storage, new FixedClock(now));
            cache.Add(new[]
            {
                new Event("soon", "Soon", now.AddMinutes(15), now.AddHours(1)),
                new Event("overdue", "Overdue", now.AddMinutes(-20), now.AddHours(1)),
                new Event("later", "Later", now.AddMinutes(16), now.AddHours(1)),
                new Event("dismissed", "Dismissed", now, now.AddHours(1), EventState.Dismissed),
                new Event("snoozedOut", "Snoozed out", now.AddDays(-1), now, EventState.Snoozed) { StartTimeWithSnooze = now },
                new Event("snoozed", "Snoozed", now.AddDays(-1), now, EventState.Snoozed) { StartTimeWithSnooze = now.AddMinutes(1) },
                new Event("shown", "Shown", now, now.AddHours(1)) { IsCurrentlyDisplayed = true }
            });

            // With a 15-minute period, "soon" at +15 min is due and "later" at +16 is not.
            // "Overdue" started 20 minutes ago and is still pending, so it is due. A snooze counts
            // only once it has run out: "snoozedOut" ends now, while "snoozed" ends in one minute
            // and is left out even though that is inside the period. Dismissed events and events
            // already on screen are skipped. The result keeps the order in which the events were
            // added.
            var due = cache.FindEventsDueInTheNext(TimeSpan.FromMinutes(15)).Select(e => e.Id);

            Assert.Equal(new[] { "soon", "overdue", "snoozedOut" }, due);
        }

        [Fact]
        public void AChangedEventDropsItsSnoozeAndAnUnchangedOneKeepsIt()
        {
            var start = new DateTime(2026, 12, 14, 10, 0, 0);
            var snoozeEnd = start.AddHours(2);
            var kept = new Event("a", "Old title", start, start.AddHours(1), EventState.Snoozed) { StartTimeWithSnooze = snoozeEnd };
            var moved = new Event("b", "Title", start, start.AddHours(1), EventState.Snoozed) { StartTimeWithSnooze = snoozeEnd };

            // A new title alone leaves the snooze state and end as they were.
            kept.CopyAttributesFrom(new Event("a", "New title", start, start.AddHours(1)));
            // Moving the start time resets the event to Pending, and StartTimeWithSnooze becomes
            // the new start, 13:00.
            moved.CopyAttributesFrom(new Event("b", "Title", start.AddHours(3), start.AddHours(4)));

            Assert.Equal(EventState.Snoozed, kept.State);
            Assert.Equal(snoozeEnd, kept.StartTimeWithSnooze);
            Assert.Equal("New title", kept.Name);
            Assert.Equal(EventState.Pending, moved.State);
            Assert.Equal(start.AddHours(3), moved.StartTimeWithSnooze);
        }

        [Fact]
        public void TheWebAddressIsFoundInTheTitle()
        {
            var eventNameParser = new EventNameParser();

            // The trailing full stop is cut off but the query is kept. An address without a scheme
            // is found, and a title with no address gives null.
            Assert.Equal("www.example.com/dentist?a=1", eventNameParser.ExtractFragmentToOpen("Dentist, see www.example.com/dentist?a=1."));
            Assert.Equal("https://meet.example/abc", eventNameParser.ExtractFragmentToOpen("Call on https://meet.example/abc"));
            Assert.Null(eventNameParser.ExtractFragmentToOpen("Lunch with Bob"));
        }

        [Fact]
        public void UserSettingsSurviveAJsonRoundTripWithTheirConverters()
        {
            var settings = new UserSettings
            {
                Email = "jane.doe@example.com",
                RemindPeriod = TimeSpan.FromMinutes(30),
                ActiveSubscription = new CalendarSubscription { Title = "Work", Uri = "http://example.com/work" },
                AlreadyRejectedApplicationVersion = new Version(1, 2, 3, 4),
                DoubleClickAction = DoubleClickAction.ShowCalendar,
                Theme = Theme.Silver
            };
            // The same converters serialize and deserialize. DoubleClickAction and Theme are
            // checked with Assert.Same, so reading them back has to give the very same shared
            // instances.
            var converters = new JsonConverter[] { new Core.Settings.VersionConverter(), new DoubleClickActionConverter(), new ThemeConverter() };

            var copy = JsonConvert.DeserializeObject<UserSettings>(JsonConvert.SerializeObject(settings, converters), converters);

            Assert.Equal("jane.doe@example.com", copy.Email);
            Assert.Equal(TimeSpan.FromMinutes(30), copy.RemindPeriod);
            Assert.Equal("http://example.com/work", copy.ActiveSubscription.Uri);
            Assert.Equal(new Version(1, 2, 3, 4), copy.AlreadyRejectedApplicationVersion);
            Assert.Same(DoubleClickAction.ShowCalendar, copy.DoubleClickAction);
            Assert.Same(Theme.Silver, copy.Theme);
        }

        /// <summary>
        /// Every call to Now() returns the one time it was built with, which pins what the cache
        /// treats as now.
        /// </summary>
        private class FixedClock : IDateTimeProxy
        {
            private readonly DateTime now;

            public FixedClock(DateTime now)
            {
                this.now = now;
            }

            public DateTime Now()
            {
                return now;
            }
        }

        /// <summary>
        /// Events hands out the live list. Update looks the event up by Id with Single, which
        /// throws when there is no match or more than one, and merges through CopyAttributesFrom,
        /// so the snooze rules tested above apply to the stored event too.
        /// </summary>
        private class MemoryEventStorage : IEventStorage
        {
            private readonly System.Collections.Generic.List<Event> events = new System.Collections.Generic.List<Event>();

            public System.Collections.Generic.IList<Event> Events
            {
                get { return events; }
            }

            public void Add(Event evt)
            {
                events.Add(evt);
            }

            public void Update(Event evt)
            {
                events.Single(e => e.Id == evt.Id).CopyAttributesFrom(evt);
            }
        }
    }
}
