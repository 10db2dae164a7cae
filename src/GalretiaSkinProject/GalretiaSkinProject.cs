namespace DevExpress.UserSkins
{
    /// <summary>
    /// The skins the program offers: the name the look and feel is given, the name shown to the
    /// user, and whether the skin is dark enough to need the light icon set.
    /// </summary>
    public class GalretiaSkinProject
    {
        public static readonly GalretiaSkin[] Skins =
        {
            new GalretiaSkin("Office 2016 Colorful", "Office 2016 Colorful", false),
            new GalretiaSkin("Office 2013", "Office 2013 White", false),
            new GalretiaSkin("Office 2016 Dark", "Office 2016 Dark", true)
        };
    }

    public class GalretiaSkin
    {
        public GalretiaSkin(string skinName, string displayName, bool useLightIcons)
        {
            SkinName = skinName;
            DisplayName = displayName;
            UseLightIcons = useLightIcons;
        }

        public string SkinName { get; private set; }

        public string DisplayName { get; private set; }

        public bool UseLightIcons { get; private set; }
    }
}
