/*
 * Reads identity metadata of the assembly that contains this class once, in the constructor, and
 * exposes it as read-only properties. Each attribute-backed value goes through one generic helper
 * that returns null when the attribute is absent.
 */
using System;
using System.Reflection;

namespace Alderex.Core
{
    public class AppInfo : IAppInfo
    {
        /// <summary>
        /// GetExecutingAssembly yields the assembly holding this code, so the values describe that
        /// assembly even when another assembly calls in.
        /// </summary>
        private readonly Assembly assembly = Assembly.GetExecutingAssembly();

        public Version Version { get; private set; }

        public string Title { get; private set; }

        public string Name { get; private set; }

        public string Copyright { get; private set; }

        public string Company { get; private set; }

        public AppInfo()
        {
            var assemblyName = this.assembly.GetName();
            this.Version = assemblyName.Version;
            this.Name = assemblyName.Name;
            this.Title = this.GetCustomAttributeProperty<AssemblyTitleAttribute>(x => x.Title) ?? this.Name;
            this.Copyright = this.GetCustomAttributeProperty<AssemblyCopyrightAttribute>(x => x.Copyright);
            this.Company = this.GetCustomAttributeProperty<AssemblyCompanyAttribute>(x => x.Company);
        }

        private string GetCustomAttributeProperty<T>(Func<T, string> extractProperty)
        {
            // Only the first matching attribute is read, and with none the extractor is never
            // called.
            var attributes = this.assembly.GetCustomAttributes(typeof(T), inherit: false);

            if (attributes.Length == 0)
            {
                return null;
            }

            return extractProperty((T)attributes[0]);
        }
    }
}
