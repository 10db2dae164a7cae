namespace BIMReaderForms.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the images and icons in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("BIMReaderForms.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceManager;
            }
        }

        internal static Icon BIM_Reader => (Icon)ResourceManager.GetObject("BIM_Reader");
        internal static Icon BIM_Reader_White => (Icon)ResourceManager.GetObject("BIM_Reader_White");
        internal static Bitmap About_16 => (Bitmap)ResourceManager.GetObject("About_16");
        internal static Bitmap About_16_Light => (Bitmap)ResourceManager.GetObject("About_16_Light");
        internal static Bitmap Convert_16 => (Bitmap)ResourceManager.GetObject("Convert_16");
        internal static Bitmap Convert_32 => (Bitmap)ResourceManager.GetObject("Convert_32");
        internal static Bitmap Display_16 => (Bitmap)ResourceManager.GetObject("Display_16");
        internal static Bitmap Display_32 => (Bitmap)ResourceManager.GetObject("Display_32");
        internal static Bitmap Export_Excel_16 => (Bitmap)ResourceManager.GetObject("Export_Excel_16");
        internal static Bitmap Export_Excel_32 => (Bitmap)ResourceManager.GetObject("Export_Excel_32");
        internal static Bitmap Model_16 => (Bitmap)ResourceManager.GetObject("Model_16");
        internal static Bitmap Model_32 => (Bitmap)ResourceManager.GetObject("Model_32");
        internal static Bitmap New_16 => (Bitmap)ResourceManager.GetObject("New_16");
        internal static Bitmap New_16_Light => (Bitmap)ResourceManager.GetObject("New_16_Light");
        internal static Bitmap New_32 => (Bitmap)ResourceManager.GetObject("New_32");
        internal static Bitmap Open_16 => (Bitmap)ResourceManager.GetObject("Open_16");
        internal static Bitmap Open_16_Light => (Bitmap)ResourceManager.GetObject("Open_16_Light");
        internal static Bitmap Open_32 => (Bitmap)ResourceManager.GetObject("Open_32");
        internal static Bitmap Path_Reset_16 => (Bitmap)ResourceManager.GetObject("Path_Reset_16");
        internal static Bitmap Path_Reset_32 => (Bitmap)ResourceManager.GetObject("Path_Reset_32");
        internal static Bitmap Photo_Landscape_16 => (Bitmap)ResourceManager.GetObject("Photo_Landscape_16");
        internal static Bitmap Photo_Landscape_32 => (Bitmap)ResourceManager.GetObject("Photo_Landscape_32");
        internal static Bitmap Plan_Add_16 => (Bitmap)ResourceManager.GetObject("Plan_Add_16");
        internal static Bitmap Plan_Add_16_Light => (Bitmap)ResourceManager.GetObject("Plan_Add_16_Light");
        internal static Bitmap Plan_Add_32 => (Bitmap)ResourceManager.GetObject("Plan_Add_32");
        internal static Bitmap Refresh_16 => (Bitmap)ResourceManager.GetObject("Refresh_16");
        internal static Bitmap Refresh_32 => (Bitmap)ResourceManager.GetObject("Refresh_32");
        internal static Bitmap Result_Cancel_16 => (Bitmap)ResourceManager.GetObject("Result_Cancel_16");
        internal static Bitmap Result_Cancel_32 => (Bitmap)ResourceManager.GetObject("Result_Cancel_32");
        internal static Bitmap Result_Return_16 => (Bitmap)ResourceManager.GetObject("Result_Return_16");
        internal static Bitmap Result_Return_32 => (Bitmap)ResourceManager.GetObject("Result_Return_32");
        internal static Bitmap Revision_Add_16 => (Bitmap)ResourceManager.GetObject("Revision_Add_16");
        internal static Bitmap Revision_Add_32 => (Bitmap)ResourceManager.GetObject("Revision_Add_32");
        internal static Bitmap Save_16 => (Bitmap)ResourceManager.GetObject("Save_16");
        internal static Bitmap Save_16_Light => (Bitmap)ResourceManager.GetObject("Save_16_Light");
        internal static Bitmap Save_32 => (Bitmap)ResourceManager.GetObject("Save_32");
        internal static Bitmap Takeoff_16 => (Bitmap)ResourceManager.GetObject("Takeoff_16");
        internal static Bitmap Takeoff_32 => (Bitmap)ResourceManager.GetObject("Takeoff_32");
        internal static Bitmap pane_default_layout_16 => (Bitmap)ResourceManager.GetObject("pane_default_layout_16");
        internal static Bitmap pane_default_layout_32 => (Bitmap)ResourceManager.GetObject("pane_default_layout_32");
        internal static Bitmap pen_alt2_16x16 => (Bitmap)ResourceManager.GetObject("pen_alt2_16x16");
        internal static Bitmap pen_alt_16x16 => (Bitmap)ResourceManager.GetObject("pen_alt_16x16");
        internal static Bitmap plus_16x16 => (Bitmap)ResourceManager.GetObject("plus_16x16");
        internal static Bitmap x_14x14 => (Bitmap)ResourceManager.GetObject("x_14x14");
    }
}
