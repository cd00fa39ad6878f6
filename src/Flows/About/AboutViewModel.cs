namespace Alderex.Flows.About
{
    public class AboutViewModel
    {
        public string ApplicationTitle { get; set; }
        public string ApplicationVersion { get; set; }
        public int Year { get; set; }
    }
}
