using System.Collections.Generic;
using System.Linq;
using DevExpress.UserSkins;

namespace Galretia.SkinUtilities
{
    /// <summary>
    /// Looks up the program's skins by the name shown to the user. An unknown name gives the
    /// default skin.
    /// </summary>
    public static class SkinUtility
    {
        public static string DefaultSkinDisplayName
        {
            get { return "Office 2016 Colorful"; }
        }

        public static IEnumerable<string> GetSkinDisplayNames()
        {
            return GalretiaSkinProject.Skins.Select(skin => skin.DisplayName);
        }

        public static string GetSkinName(string displayName)
        {
            return Find(displayName).SkinName;
        }

        public static GalretiaSkin GetSkinColourSettings(string displayName)
        {
            return Find(displayName);
        }

        private static GalretiaSkin Find(string displayName)
        {
            return GalretiaSkinProject.Skins.FirstOrDefault(skin => skin.DisplayName == displayName)
                   ?? GalretiaSkinProject.Skins.First(skin => skin.DisplayName == DefaultSkinDisplayName);
        }
    }
}
