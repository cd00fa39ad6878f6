// Stand-in for the Google Data calendar client (Google.GData.Client, Google.GData.Calendar), which
// no package registry serves. Only the members that Alderex calls are here. They send real HTTP
// requests: a sign-in form post that answers "Auth=token" or a 403 refusal, Atom feeds read with
// a "GoogleLogin auth" header, and Atom entries posted for insertion. A failed feed request
// reaches the caller as GDataRequestException carrying the HttpWebResponse, a refused sign-in as
// InvalidCredentialsException, an unreachable sign-in host as WebException.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Google.GData.Client;

namespace Google.GData.Client
{
    public enum GDataRequestType
    {
        Insert
    }

    public class GDataRequestException : Exception
    {
        public GDataRequestException(string message, WebException innerException)
            : base(message, innerException)
        {
            Response = innerException.Response;
        }

        public WebResponse Response { get; private set; }
    }

    public class AuthenticationException : Exception
    {
        public AuthenticationException(string message)
            : base(message)
        {
        }
    }

    public class InvalidCredentialsException : AuthenticationException
    {
        public InvalidCredentialsException(string message)
            : base(message)
        {
        }
    }

    public class AtomId
    {
        public AtomId(string uri)
        {
            AbsoluteUri = uri;
        }

        public string AbsoluteUri { get; private set; }
    }

    public class AtomTextConstruct
    {
        public string Text { get; set; }
    }

    public class AtomLink
    {
        public AtomLink(string href)
        {
            AbsoluteUri = href;
        }

        public string AbsoluteUri { get; private set; }
    }

    public class AtomEntry
    {
        internal static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";

        public AtomEntry()
        {
            Title = new AtomTextConstruct();
            Links = new List<AtomLink>();
        }

        public AtomId Id { get; set; }
        public AtomTextConstruct Title { get; private set; }
        public List<AtomLink> Links { get; private set; }

        internal virtual void ReadFrom(XElement element)
        {
            Id = new AtomId((string)element.Element(Atom + "id"));
            Title.Text = (string)element.Element(Atom + "title");
            Links.AddRange(element.Elements(Atom + "link").Select(link => new AtomLink((string)link.Attribute("href"))));
        }

        internal virtual XElement ToXml()
        {
            return new XElement(Atom + "entry", new XElement(Atom + "title", Title.Text));
        }
    }

    public class AtomFeed
    {
        public AtomFeed()
        {
            Entries = new List<AtomEntry>();
        }

        public List<AtomEntry> Entries { get; private set; }
    }

    public class FeedQuery
    {
        public Uri Uri { get; set; }

        internal virtual string QueryUri()
        {
            return Uri.AbsoluteUri;
        }
    }
}

namespace Google.GData.Calendar
{
    public class When
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }

    public class EventEntry : AtomEntry
    {
        private static readonly XNamespace Gd = "http://schemas.google.com/g/2005";
        private static readonly XNamespace GCal = "http://schemas.google.com/gCal/2005";
        private readonly string content;

        public EventEntry()
        {
            Times = new List<When>();
        }

        public EventEntry(string title, string content)
            : this()
        {
            Title.Text = title;
            this.content = content;
        }

        public List<When> Times { get; private set; }
        public bool QuickAdd { get; set; }

        internal override void ReadFrom(XElement element)
        {
            base.ReadFrom(element);
            Times.AddRange(element.Elements(Gd + "when").Select(when => new When
            {
                StartTime = XmlConvert.ToDateTime((string)when.Attribute("startTime"), XmlDateTimeSerializationMode.Local),
                EndTime = XmlConvert.ToDateTime((string)when.Attribute("endTime"), XmlDateTimeSerializationMode.Local)
            }));
        }

        internal override XElement ToXml()
        {
            var entry = base.ToXml();
            entry.Add(new XElement(Atom + "content", new XAttribute("type", "text"), content));
            entry.Add(new XElement(GCal + "quickadd", new XAttribute("value", QuickAdd ? "true" : "false")));
            return entry;
        }
    }

    public class CalendarEntry : AtomEntry
    {
    }

    public class EventFeed : AtomFeed
    {
    }

    public class CalendarFeed : AtomFeed
    {
    }

    public class CalendarQuery : FeedQuery
    {
        public CalendarQuery(string uri)
        {
            Uri = new Uri(uri);
        }
    }

    public class EventQuery : FeedQuery
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }

        internal override string QueryUri()
        {
            return base.QueryUri() + "?start-min=" + Format(StartTime) + "&start-max=" + Format(EndTime);
        }

        private static string Format(DateTime time)
        {
            return Uri.EscapeDataString(time.ToString("yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture));
        }
    }

    public class CalendarService
    {
        /// <summary>
        /// The sign-in address of this stand-in; with http_proxy set it reaches the stubs/ server.
        /// </summary>
        private const string ClientLoginAddress = "http://www.google.com/accounts/ClientLogin";

        private readonly string applicationName;
        private string username;
        private string password;
        private string token;

        public CalendarService(string applicationName)
        {
            this.applicationName = applicationName;
        }

        public void setUserCredentials(string username, string password)
        {
            this.username = username;
            this.password = password;
            token = null;
        }

        public void SetAuthenticationToken(string token)
        {
            this.token = token;
        }

        /// <summary>
        /// Signs in with the credentials set before and returns the token the server hands out.
        /// </summary>
        public string QueryClientLoginToken()
        {
            var request = WebRequest.Create(ClientLoginAddress);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            var body = Encoding.UTF8.GetBytes("accountType=GOOGLE&service=cl&Email=" + Uri.EscapeDataString(username ?? "") +
                                              "&Passwd=" + Uri.EscapeDataString(password ?? "") + "&source=" + Uri.EscapeDataString(applicationName));
            try
            {
                token = ReadField(ReadAll(Send(request, body)), "Auth");
                return token;
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;
                if (response == null || response.StatusCode != HttpStatusCode.Forbidden)
                {
                    throw;
                }

                var error = ReadField(ReadAll(response), "Error");
                if (error == "BadAuthentication")
                {
                    throw new InvalidCredentialsException("Invalid credentials");
                }

                throw new AuthenticationException(error);
            }
        }

        public EventFeed Query(EventQuery query)
        {
            return ReadFeed<EventFeed, EventEntry>(query);
        }

        public CalendarFeed Query(CalendarQuery query)
        {
            return ReadFeed<CalendarFeed, CalendarEntry>(query);
        }

        /// <summary>
        /// Posts the entry to the feed for insertion and returns the server's answer.
        /// </summary>
        public Stream EntrySend(Uri feedUri, AtomEntry baseEntry, GDataRequestType type)
        {
            var request = CreateRequest(feedUri.AbsoluteUri);
            request.Method = "POST";
            request.ContentType = "application/atom+xml";
            var body = Encoding.UTF8.GetBytes(baseEntry.ToXml().ToString());
            return Execute(request, body);
        }

        private TFeed ReadFeed<TFeed, TEntry>(FeedQuery query)
            where TFeed : AtomFeed, new()
            where TEntry : AtomEntry, new()
        {
            var feed = new TFeed();
            using (var stream = Execute(CreateRequest(query.QueryUri()), null))
            {
                foreach (var element in XDocument.Load(stream).Root.Elements(AtomEntry.Atom + "entry"))
                {
                    var entry = new TEntry();
                    entry.ReadFrom(element);
                    feed.Entries.Add(entry);
                }
            }

            return feed;
        }

        private WebRequest CreateRequest(string uri)
        {
            var request = WebRequest.Create(uri);
            request.Headers.Add("Authorization", "GoogleLogin auth=" + token);
            return request;
        }

        private static Stream Execute(WebRequest request, byte[] body)
        {
            try
            {
                return new MemoryStream(Encoding.UTF8.GetBytes(ReadAll(Send(request, body))));
            }
            catch (WebException ex)
            {
                throw new GDataRequestException("Execution of request failed: " + request.RequestUri, ex);
            }
        }

        /// <summary>
        /// Writes the body, when there is one, and returns the response.
        /// </summary>
        private static WebResponse Send(WebRequest request, byte[] body)
        {
            if (body != null)
            {
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }

            return request.GetResponse();
        }

        private static string ReadAll(WebResponse response)
        {
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        private static string ReadField(string answer, string name)
        {
            return answer.Split('\n').Where(line => line.StartsWith(name + "=")).Select(line => line.Substring(name.Length + 1).Trim()).FirstOrDefault();
        }
    }
}
