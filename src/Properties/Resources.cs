/*
 * Each property looks up its image by key in the assembly's embedded resources through one shared
 * ResourceManager, then casts the result to Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace WindowsApplication1.Properties
{
	//images of Properties/Resources.resx that the form's buttons and menus show
	internal class Resources
	{
		/// <summary>
		/// The base name must match the embedded resource's name exactly; if no such resource
		/// exists, each lookup throws MissingManifestResourceException.
		/// </summary>
		private static ResourceManager resourceMan = new ResourceManager("WindowsApplication1.Properties.Resources", typeof(Resources).Assembly);

		internal static Bitmap delete { get { return (Bitmap)resourceMan.GetObject("delete"); } }
		internal static Bitmap delete1 { get { return (Bitmap)resourceMan.GetObject("delete1"); } }
		internal static Bitmap _picture { get { return (Bitmap)resourceMan.GetObject("_picture"); } }
		internal static Bitmap _watermark { get { return (Bitmap)resourceMan.GetObject("_watermark"); } }
		internal static Bitmap resset1 { get { return (Bitmap)resourceMan.GetObject("resset1"); } }
		internal static Bitmap resset2 { get { return (Bitmap)resourceMan.GetObject("resset2"); } }
		internal static Bitmap open { get { return (Bitmap)resourceMan.GetObject("open"); } }
		internal static Bitmap save { get { return (Bitmap)resourceMan.GetObject("save"); } }
	}
}
