/*
 * Loads an XML table of messages from a resource and returns the text for a code in the current
 * one-letter language, or the code itself if none is found. DefaultNamespace must be set before
 * ResourceFile, because the ResourceFile setter reads it at load time.
 */
namespace SyleTo.WebControls.Common
{
    using System.Xml;

    public class Message
    {
        private string _DefaultNamespace = "";
        private string _Lang = "E";
        private Resource myResource;
        private XmlDocument _Messages;

        public Message()
        {
            this.myResource = new Resource();
            this._Messages = new XmlDocument();
        }

        public string DefaultNamespace
        {
            get
            {
                return this._DefaultNamespace;
            }
            set
            {
                // An empty value is ignored, so the previous namespace is kept.
                string str = value;
                if (str.Length != 0)
                {
                    this._DefaultNamespace = str;
                }
            }
        }

        public string GetMessage(string Code)
        {
            string str = "";
            try
            {
                // For Code "E01" and Lang "E" the query is //Message[@Code='E01'][@Lang='E']. A
                // missing node throws inside the try and leaves str empty.
                str = this._Messages.SelectSingleNode("//Message[@Code='" + Code + "'][@Lang='" + this.Lang + "']").InnerXml;
            }
            catch
            {
            }
            if (str == "")
            {
                str = Code;
            }
            return str;
        }

        public string Lang
        {
            get
            {
                return this._Lang;
            }
            set
            {
                try
                {
                    string str = value;
                    // Only one-character values are kept; longer values are ignored, and a null
                    // value throws inside the try and is ignored as well.
                    if (str.Length == 1)
                    {
                        this._Lang = str;
                    }
                }
                catch
                {
                }
            }
        }

        public string ResourceFile
        {
            set
            {
                this.myResource.ResourceName = value;
                if (this.DefaultNamespace.Length > 0)
                {
                    this.myResource.DefaultNamespace = this.DefaultNamespace;
                }
                string xml = this.myResource.GetTxtResource();
                this._Messages.LoadXml(xml);
            }
        }
    }
}
