using System;
using System.Reflection;

namespace Alderex.Core
{
    /// <summary>
    /// Reads its values once, at construction, from the assembly that contains this class rather
    /// than the entry assembly.
    /// </summary>
    public class ApplicationInfo : IApplicationInfo
    {
        public Version Version { get; private set; }

        public string Title { get; private set; }

        public string Name { get; private set; }

        public string Copyright { get; private set; }

        public string Company { get; private set; }

        private readonly Assembly assembly = Assembly.GetExecutingAssembly();

        public ApplicationInfo() {
            var assemblyName = assembly.GetName();

            Version = assemblyName.Version;
            Name = assemblyName.Name;
            Title = GetCustomAttributeProperty<AssemblyTitleAttribute>(x => x.Title) ?? Name;
            Copyright = GetCustomAttributeProperty<AssemblyCopyrightAttribute>(x => x.Copyright);
            Company = GetCustomAttributeProperty<AssemblyCompanyAttribute>(x => x.Company);
}

        /// <summary>
        /// Returns null when the attribute is absent; with several present, only the first is used.
        /// </summary>
        private string GetCustomAttributeProperty<T>(Func<T, string> extractProperty) {
            var attributes = assembly.GetCustomAttributes(typeof(T), false);

            if (attributes.Length == 0) {
                return null;
            }

            return extractProperty((T) attributes[0]);
        }
    }
}
