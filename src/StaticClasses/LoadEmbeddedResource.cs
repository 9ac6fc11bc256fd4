/*
 * Helpers for reading a resource embedded in this assembly and for cycling a dot string: "." to
 * "..", ".." to "...", and "..." back to ".".
 */
using System;
using System.IO;
using System.Reflection;

namespace URMLAddin.StaticClasses
{
    internal static class LoadEmbeddedResource
    {
        /// <summary>
        /// The name is prefixed with the assembly's simple name and a dot. A missing resource
        /// yields null rather than an exception, and the caller owns the returned reader and must
        /// close it.
        /// </summary>
        public static StreamReader Load(string name)
        {
            string fullyQualifiedName = Assembly.GetExecutingAssembly().GetName().Name + "." + name;
            Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fullyQualifiedName);
            return resourceStream != null ? new StreamReader(resourceStream) : null;
        }

        public static string ChangeDots(string dots)
        {
            switch (dots)
            {
                case ".":
                    return "..";
                case "..":
                    return "...";
                case "...":
                    return ".";
                default:
                    // Any other input, including null or "....", throws.
                    throw new InvalidOperationException();
            }
        }
    }
}
