// Stand-in for DevExpress WinForms: skins, look and feel, images and small shared settings (no visual effect).
using System;
using System.Drawing;
using DevExpress.Utils.Svg;

namespace DevExpress.Utils
{
    public enum Locations { Default, Left, Top, Right, Bottom }

    public class ImageOptions
    {
        public SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>Icons are blank: nothing is ever drawn from this.</summary>
    public class SvgImage { }
}

namespace DevExpress.Images
{
    public class ImageResourceCache
    {
        public static ImageResourceCache Default { get; } = new ImageResourceCache();

        /// <summary>
        /// Always null in this stub, so no icon is ever found; DevExpress returns the stored vector
        /// image for the given path.
        /// </summary>
        public SvgImage GetSvgImage(string path) { return null; }
    }
}

namespace DevExpress.LookAndFeel
{
    public class SkinStyle
    {
        public static readonly SkinStyle WXI = new SkinStyle("WXI");

        public SkinStyle(string skinName) { SkinName = skinName; }
        public string SkinName { get; }
    }

    /// <summary>Only records the chosen skin and palette.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string ActiveSkinName { get; private set; } = "WXI";
        public string ActiveSvgPaletteName { get; private set; } = string.Empty;
        public event EventHandler StyleChanged;

        public void SetSkinStyle(SkinStyle style) { SetSkinStyle(style.SkinName, string.Empty); }
        public void SetSkinStyle(string skinName) { SetSkinStyle(skinName, string.Empty); }

        public void SetSkinStyle(string skinName, string paletteName)
        {
            ActiveSkinName = skinName;
            ActiveSvgPaletteName = paletteName ?? string.Empty;
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>
        /// Does nothing here; in DevExpress it lets skins paint form title bars and borders.
        /// </summary>
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public static class SplashScreenManager
    {
        public static void CloseForm() { }
    }
}

namespace DevExpress.XtraDataLayout
{
    public class DataLayoutControl : DevExpress.XtraLayout.LayoutControl { }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical }
}
