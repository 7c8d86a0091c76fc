using System;

namespace ReflectionStudio.Core
{
    public static class PathHelper
    {
        /// <summary>
        /// The folder that the running program was loaded from
        /// </summary>
        public static string ApplicationPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
