namespace Updater.Properties
{
    /// <summary>
    ///   A strongly-typed resource class for the bitmaps of Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.Equals(null, resourceMan))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Updater.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap CloseMouseEnter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CloseMouseEnter"); }
        }

        internal static global::System.Drawing.Bitmap CloseMouseLeave
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CloseMouseLeave"); }
        }
    }
}
