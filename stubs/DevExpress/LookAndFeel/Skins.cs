// Stand-in for DevExpress WinForms (not served by any registry here): skin registration and the application look-and-feel (DevExpress.LookAndFeel, DevExpress.Skins, DevExpress.UserSkins).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace DevExpress.LookAndFeel
{
    /// <summary>Holds a skin name; the stand-in paints with the system colours whatever it is.</summary>
    public class UserLookAndFeel
    {
        private string skinName = string.Empty;

        internal UserLookAndFeel()
        {
        }

        internal static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        internal event EventHandler StyleChanged;

        public string SkinName
        {
            get { return skinName; }
            set
            {
                skinName = value ?? string.Empty;
                StyleChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>Component whose look-and-feel is the application-wide default.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container?.Add(this);
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return UserLookAndFeel.Default; }
        }
    }
}

namespace DevExpress.Skins
{
    public class SkinManager
    {
        private readonly List<Assembly> registeredAssemblies = new List<Assembly>();

        private SkinManager()
        {
        }

        public static SkinManager Default { get; } = new SkinManager();

        internal static bool FormSkinsEnabled { get; private set; }

        internal IList<Assembly> RegisteredAssemblies
        {
            get { return registeredAssemblies; }
        }

        public static void EnableFormSkins()
        {
            // Only sets a flag here; DevExpress's EnableFormSkins makes its skinned forms paint
            // their title bars and borders with the skin, which this stub never draws.
            FormSkinsEnabled = true;
        }

        public void RegisterAssembly(Assembly assembly)
        {
            // Only keeps the assembly in a list, passing over null and repeats; DevExpress loads
            // the skins an assembly contains, and this stub loads none.
            if (assembly != null && !registeredAssemblies.Contains(assembly))
            {
                registeredAssemblies.Add(assembly);
            }
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        internal static bool Registered { get; private set; }

        public static void Register()
        {
            Registered = true;
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(BonusSkins).Assembly);
        }
    }
}
