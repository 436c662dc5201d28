using System.Reflection;
using System.Globalization;
using System.Resources;

namespace CyvoVo
{
    public class CyvoVoManager
    {
        private static CyvoVoManager instance = null;
        /// <summary>
        /// syncRoot is only a lock object, created eagerly by the private constructor; it is never
        /// handed out, so it is a separate instance from the one GetInstance returns.
        /// </summary>
        private static CyvoVoManager syncRoot = new CyvoVoManager();

        private CyvoVoManager()
        {
        }

        /// <summary>
        /// This method returns the singleton instance for CyvoVoManager.
        /// Functional requirement: it returns the singleton imstance of CyvoVoManager only.
        /// </summary>
        public static CyvoVoManager GetInstance()
        {
            if (instance == null)
            {
                // The second null check under the lock keeps two threads that both saw null from
                // each creating an instance.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new CyvoVoManager();
                    }
                }
            }

            return instance;
        }

        /// <summary>
        /// This method returns a string for the specified key from the specified resource location based on the users prefereed language
        /// Functional requirement: The specified resource location will have different string values for the same key;
        /// depending on the users preferred language that string will be loaded.
        /// </summary>
        public string GetLocalizedStringFromKey(string key, string resourceLocation)
        {
            ResourceManager resourceManager = new ResourceManager(resourceLocation, GetType().GetTypeInfo().Assembly);

            // Uses the calling thread's current culture, so the same key can give different text
            // on different threads.
            return resourceManager.GetString(key, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// This method returns a string for the specified key from the specified resource location in the specified culture
        /// Functional requirement: The specified resource location will have different string values for the same key;
        /// the string for the given culture will be loaded.
        /// </summary>
        public string GetLocalizedStringFromKey(string key, string resourceLocation, CultureInfo culture)
        {
            // A new ResourceManager is built on every call, so lookups are not cached here.
            // resourceLocation must name a resource set embedded in this class's own assembly, not
            // the caller's.
            ResourceManager resourceManager = new ResourceManager(resourceLocation, GetType().GetTypeInfo().Assembly);

            return resourceManager.GetString(key, culture);
        }
    }
}
