using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace BIMReaderForms
{
    /// <summary>
    /// COM look-ups that also work on a runtime without COM (Mono), where a ProgID stands for the
    /// managed class carrying [ProgId(...)] and no object is a COM object.
    /// </summary>
    public static class ComTypes
    {
        /// <summary>
        /// The COM answer where the runtime has COM. Without COM (the call throws), the class with
        /// that ProgID from the loaded assemblies, else from the other .dll files in the program's
        /// directory, loaded one at a time until one has it; null when none has.
        /// </summary>
        public static Type GetTypeFromProgID(string progId)
        {
            try
            {
                return Type.GetTypeFromProgID(progId);
            }
            catch (NotImplementedException)
            {
                Assembly[] loaded = AppDomain.CurrentDomain.GetAssemblies();
                var loadedFiles = loaded.Where(a => !a.IsDynamic).Select(a => a.Location).ToList();
                var besideProgram = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                    .Where(file => !loadedFiles.Contains(Path.GetFullPath(file)))
                    .Select(file => Try(() => Assembly.LoadFrom(file)));
                return loaded.Concat(besideProgram)
                    .Select(assembly => Try(() => assembly?.GetExportedTypes().FirstOrDefault(type => type.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(a => string.Equals(a.Value, progId, StringComparison.OrdinalIgnoreCase)))))
                    .FirstOrDefault(type => type != null);
            }
        }

        /// <summary>
        /// Releases a COM object; anything else is left alone.
        /// </summary>
        public static void ReleaseComObject(object value)
        {
            if (Marshal.IsComObject(value))
            {
                Marshal.ReleaseComObject(value);
            }
        }

        private static T Try<T>(Func<T> get) where T : class
        {
            try
            {
                return get();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
