/*
 * Finds a named text or image resource. It looks first for a manifest resource embedded in the
 * assembly that defines this object's runtime type, then for a file under the executing assembly's
 * directory. Setting ResourceName works out both locations: images go under Resources\Images and
 * anything else under Resources. The manifest name replaces backslashes with dots and is prefixed
 * with DefaultNamespace when one is set. For "logo.gif" with namespace "My.Ns", that gives
 * "My.Ns.Resources.Images.logo.gif" and "<dir>\Resources\Images\logo.gif".
 */
namespace SyleTo.WebControls.Common
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;

    public class Resource
    {
        private string _ResourceName = "";
        private string _ResourceFolder = "";
        private string _ResourcePath = "";
        private string _DefaultNamespace = "";

        public string DefaultNamespace
        {
            get
            {
                return this._DefaultNamespace;
            }
            set
            {
                // Empty values are ignored. DefaultNamespace is applied only when ResourcePath is
                // read, so it may be set before or after ResourceName.
                string str = value;
                if (str.Length != 0)
                {
                    this._DefaultNamespace = str;
                }
            }
        }

        public byte[] GetImgBytesArrayResource()
        {
            // base.GetType() returns the runtime type, so for a subclass the resource is looked up
            // in the subclass's assembly.
            Assembly executingAssembly = Assembly.GetAssembly(base.GetType());
            Stream resourceStream = null;
            byte[] buffer = null;
            if (this._ResourceName.Length == 0)
            {
                return null;
            }
            try
            {
                // When the resource is missing, the stream is null, the next line throws, and the
                // method returns null.
                resourceStream = executingAssembly.GetManifestResourceStream(this.ResourcePath + this._ResourceName);
                buffer = new byte[resourceStream.Length];
                resourceStream.Read(buffer, 0, (int) resourceStream.Length);
                resourceStream.Close();
            }
            catch
            {
                try
                {
                    resourceStream.Close();
                }
                catch
                {
                }
            }
            return buffer;
        }

        public Image GetImgResource()
        {
            Image image = null;
            if (this._ResourceName.Length == 0)
            {
                return null;
            }
            try
            {
                // A null byte array from a missing resource makes the MemoryStream constructor
                // throw, which sends the lookup on to the file on disk.
                image = Image.FromStream(new MemoryStream(this.GetImgBytesArrayResource()));
            }
            catch
            {
                // Returns null if the file is missing or is not an image.
                image = this.ReadFromImgFile(this.ResourceFolder + this._ResourceName);
            }
            return image;
        }

        public string GetTxtResource()
        {
            string str = "";
            Assembly executingAssembly = Assembly.GetAssembly(base.GetType());
            if (this._ResourceName.Length == 0)
            {
                return "";
            }
            try
            {
                // A missing resource yields a null stream; the StreamReader constructor then
                // throws, and the file on disk is read instead.
                Stream stream = executingAssembly.GetManifestResourceStream(this.ResourcePath + this._ResourceName);
                StreamReader reader = new StreamReader(stream);
                str = reader.ReadToEnd();
                stream.Close();
            }
            catch
            {
                // The file read returns "" when it fails, so this method returns "" rather than
                // throwing.
                str = this.ReadFromTextFile(this.ResourceFolder + this._ResourceName);
            }
            return str;
        }

        private string ReadFromTextFile(string FileWithPath)
        {
            string str = "";
            try
            {
                FileStream stream = new FileStream(FileWithPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader reader = new StreamReader(stream);
                str = reader.ReadToEnd();
                reader.Close();
                stream.Close();
            }
            catch
            {
            }
            return str;
        }

        private Image ReadFromImgFile(string FileWithPath)
        {
            Image image = null;
            try
            {
                image = Image.FromStream(new MemoryStream(File.ReadAllBytes(FileWithPath)));
            }
            catch
            {
            }
            return image;
        }

        /// <summary>
        /// Returns "" if any step fails.
        /// </summary>
        private string ApplPath()
        {
            string path = "";
            try
            {
                // CodeBase is a file URI. GetDirectoryName leaves "file:\" in front of the
                // directory, and Substring(6) removes that prefix.
                path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);
                path = path.Substring(6);
            }
            catch
            {
            }
            return path;
        }

        private string GetResourceFolder()
        {
            string extension = "";
            string folder = "Resources";
            string imagesFolder = "Images";
            // With no dot the index is 0 and the extension stays "", so the resource goes under
            // Resources.
            int index = this.ResourceName.LastIndexOf(".") + 1;
            if (index > 0)
            {
                try
                {
                    extension = this.ResourceName.Substring(index);
                }
                catch
                {
                }
            }
            // The match is case-sensitive, so "logo.GIF" goes under Resources, not
            // Resources\Images.
            switch (extension)
            {
                case "gif":
                case "jpg":
                case "jpeg":
                case "png":
                case "bmp":
                    folder = folder + @"\" + imagesFolder;
                    break;
            }
            return folder;
        }

        public string ResourceFolder
        {
            get
            {
                return this._ResourceFolder;
            }
        }

        public string ResourceName
        {
            get
            {
                return this._ResourceName;
            }
            set
            {
                // A null value throws on Trim. The folder is computed from the new name before the
                // manifest prefix is derived from it. The application path is added only
                // afterwards, so it never enters the manifest name.
                string resourceName = value;
                resourceName = resourceName.Trim();
                this._ResourceName = resourceName;
                this._ResourceFolder = this.GetResourceFolder() + @"\";
                this._ResourcePath = this._ResourceFolder.Replace(@"\", ".");
                this._ResourceFolder = this.ApplPath() + @"\" + this._ResourceFolder;
            }
        }

        public string ResourcePath
        {
            get
            {
                string resourcePath = this._ResourcePath;
                if (this.DefaultNamespace.Length > 0)
                {
                    resourcePath = this.DefaultNamespace + "." + resourcePath;
                }
                return resourcePath;
            }
        }
    }
}
