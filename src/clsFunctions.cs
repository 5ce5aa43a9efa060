using System.IO;
using System.Reflection;

namespace VirtualHaunt
{
    public class clsFunctions
    {
        /// <summary>
        /// The stream of the manifest resource "assemblyName.fileName" in the named assembly, or null
        /// when it has no such resource.
        /// </summary>
        public Stream GetEmbeddedFile(string assemblyName, string fileName)
        {
            return Assembly.Load(assemblyName).GetManifestResourceStream(assemblyName + "." + fileName);
        }
    }
}
