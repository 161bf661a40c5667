using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Xml.Linq;
using telmeren.Updater;

public sealed class PackageEntry
{
	private string name;

	private string path;

	private string notes;

	private string url;

	private string tag;

	internal string GetName()
	{
		return name;
	}

	internal void SetName(string value)
	{
		name = value;
	}

	internal string GetPath()
	{
		return path;
	}

	internal void SetPath(string value)
	{
		path = value;
	}

	internal string GetNotes()
	{
		return notes;
	}

	internal void SetNotes(string value)
	{
		notes = value;
	}

	internal string GetUrl()
	{
		return url;
	}

	internal void SetUrl(string value)
	{
		url = value;
	}

	internal string GetTag()
	{
		return tag;
	}

	internal void SetTag(string value)
	{
		tag = value;
	}

	internal XElement ToXml()
	{
		XElement xElement = new XElement(StringDecoder.GetString(-1154508767));
		xElement.Add(new XAttribute(StringDecoder.GetString(-1154508705), GetName()));
		xElement.Add(new XAttribute(StringDecoder.GetString(-1154508726), GetPath()));
		if (!string.IsNullOrEmpty(GetUrl()))
		{
			xElement.Add(new XAttribute(StringDecoder.GetString(-1154508677), GetUrl()));
		}
		if (!string.IsNullOrEmpty(GetNotes()))
		{
			xElement.Add(new XAttribute(StringDecoder.GetString(-1154508693), GetNotes()));
		}
		if (!string.IsNullOrEmpty(GetTag()))
		{
			xElement.Add(new XAttribute(StringDecoder.GetString(-1154508385), GetTag()));
		}
		return xElement;
	}

	internal static PackageEntry FromXml(XElement element)
	{
		PackageEntry entry = new PackageEntry();
		entry.SetName(element.Attribute(StringDecoder.GetString(-1154508705)).Value);
		entry.SetPath(element.Attribute(StringDecoder.GetString(-1154508726)).Value);
		if (element.Attribute(StringDecoder.GetString(-1154508677)) != null)
		{
			entry.SetUrl(element.Attribute(StringDecoder.GetString(-1154508677)).Value);
		}
		if (element.Attribute(StringDecoder.GetString(-1154508693)) != null)
		{
			entry.SetNotes(element.Attribute(StringDecoder.GetString(-1154508693)).Value);
		}
		if (element.Attribute(StringDecoder.GetString(-1154508385)) != null)
		{
			entry.SetTag(element.Attribute(StringDecoder.GetString(-1154508385)).Value);
		}
		return entry;
	}

	public override string ToString()
	{
		return GetName();
	}
}
internal sealed class UploadOptions
{
	private string packageName;

	private string packageFile;

	private string manifestFile;

	private PackageManifest manifest;

	public string GetPackageName()
	{
		return packageName;
	}

	public void SetPackageName(string value)
	{
		packageName = value;
	}

	public string GetPackageFile()
	{
		return packageFile;
	}

	public void SetPackageFile(string value)
	{
		packageFile = value;
	}

	public string GetManifestFile()
	{
		return manifestFile;
	}

	public void SetManifestFile(string value)
	{
		manifestFile = value;
	}

	public PackageManifest GetManifest()
	{
		return manifest;
	}

	public void SetManifest(PackageManifest value)
	{
		manifest = value;
	}
}
[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
internal sealed class Resources
{
	private static ResourceManager resourceManager;

	private static CultureInfo resourceCulture;

	internal Resources()
	{
	}

	internal static ResourceManager GetResourceManager()
	{
		if (resourceManager == null)
		{
			resourceManager = new ResourceManager(StringDecoder.GetString(-1154508520), typeof(Resources).Assembly);
		}
		return resourceManager;
	}

	internal static CultureInfo GetResourceCulture()
	{
		return resourceCulture;
	}

	internal static void SetResourceCulture(CultureInfo value)
	{
		resourceCulture = value;
	}

	internal static Bitmap GetBitmapPrimary()
	{
		return (Bitmap)GetResourceManager().GetObject(StringDecoder.GetString(-1154508525), resourceCulture);
	}

	internal static Bitmap GetBitmapLogo()
	{
		return (Bitmap)GetResourceManager().GetObject(StringDecoder.GetString(-1154508544), resourceCulture);
	}

	internal static Bitmap GetBitmapSignFile()
	{
		return (Bitmap)GetResourceManager().GetObject(StringDecoder.GetString(-1154508485), resourceCulture);
	}
}
