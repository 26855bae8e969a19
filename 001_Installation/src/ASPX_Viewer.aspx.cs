/*
 * Serves read-only views of files named by the PF query value, which a regular expression limits
 * to sample code, databases, templates and skin folders under the application path. A value ending
 * in "*.*" becomes a gallery of the gif and jpg images in that folder. Page_Load gathers those
 * images into an XML list, GetImages lays the list out as a four-column table, and GetImageSize
 * measures each image. Any other value is read as text and passed through CHighlighter, with the
 * format picked by StringToEnum from the file extension. A rejected path or an empty or unreadable
 * file renders "Data Not Found!"; exceptions are reported on the production server and rethrown
 * elsewhere.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using System.Data.Odbc;



namespace SyleTo.DataGrid.Installation
{
    public class ASPX_Viewer : System.Web.UI.Page
    {
        private string _HTMLPath = "";
        public string HTMLPath
        {
            get { return _HTMLPath;  }
            set { _HTMLPath = value; }
        }
        /// <summary>
        /// Copied from Main.ApplicationPath on each load. It anchors the PF pattern and is removed
        /// from image URLs on the production server.
        /// </summary>
        private string _ApplicationPath = "";
        public string ApplicationPath
        {
            get { return _ApplicationPath;  }
            set { _ApplicationPath = value; }
        }
        
        
        /// <summary>
        /// Receives the one output of the request: an image table, highlighted text, or the
        /// not-found message.
        /// </summary>
        protected System.Web.UI.WebControls.PlaceHolder PH_Main;
        
        private void Page_Load(object sender, System.EventArgs e)
        {

            // Put user code to initialize the page here
            string FileName = "";
            // Lowercased text after the last dot of the path. "*" selects gallery mode; any other
            // value selects the highlighter format.
            string FileExtension = "";
            Table tbl = null;
            string[] Files = null;
            string TextData = "";
            // Set only when no text was produced. It is acted on after the try block.
            bool NotFound = false;

            try
            {
                // An empty ApplicationPath means Main has not been initialized yet, so Init runs
                // before the shared paths are read.
                if (Main.ApplicationPath == "")
                    Main.Init();

                ApplicationPath = Main.ApplicationPath;
                HTMLPath = Main.HTMLPath;

                string s = "";

                // get parameters
                object _PF = Request.QueryString["PF"];
                // A missing PF leaves s empty, which falls through to the not-found message.
                if (_PF != null)
                    s = _PF.ToString();

                // only the code samples, data, templates and skins
                if (!Regex.IsMatch(s, "^" + Regex.Escape(ApplicationPath) + @"/(Ex/Codes|Ex/DataBases|Templates|Skins/\w+)/(\*\.\*|\w[\w.\-]*)$"))
                    s = "";

                if (s != "")
                {
                    FileExtension = s.Substring(
                        s.LastIndexOf(".") + 1).ToLower();
                    if (FileExtension == "*")
                    {
                        // get files
                        XmlDocument FilesXml = new XmlDocument();
                        FilesXml.InnerXml = @"<Files/>";
                        XmlNode RootElement = FilesXml.DocumentElement;
                        XmlElement Element;
                        XmlAttribute attr;
                        
                        FilesXml.InnerXml = @"<Files/>";
                        RootElement = FilesXml.DocumentElement;
                        // Removing "*.*" leaves the folder's virtual path with its trailing slash,
                        // and MapPath turns that into the physical folder to list.
                        Files = System.IO.Directory.GetFiles(
                            HttpContext.Current.Request.MapPath(
                            s.Replace("*.*", "")));
                        foreach (string f in Files)
                        {
                            FileName = System.IO.Path.GetFileName(f);
                            FileExtension = FileName.Substring(
                                FileName.LastIndexOf(".") + 1).ToLower();

                            // Only these three lowercased extensions are gathered, so png, bmp and
                            // other files are left out of the gallery.
                            if (FileExtension == "gif" | 
                                FileExtension == "jpg" | 
                                FileExtension == "jpeg")
                            {
                                Element = FilesXml.CreateElement("file");
                                attr = FilesXml.CreateAttribute("id");
                                // Ids run 1, 2, 3… in the order the elements are appended, because
                                // each new element counts the children already present. GetImages
                                // finds its cells by exactly these ids.
                                attr.Value = (RootElement.ChildNodes.Count + 
                                    1).ToString();
                                Element.Attributes.Append(attr);
                                attr = FilesXml.CreateAttribute("key");
                                attr.Value = FileName;
                                Element.Attributes.Append(attr);
                                attr = FilesXml.CreateAttribute("val");
                                // "val" holds the virtual URL (folder path plus file name), not
                                // the physical path. It can serve as an img src and is mapped
                                // again when the image is measured.
                                attr.Value = s.Replace("*.*", "") + FileName;
                                Element.Attributes.Append(attr);

                                RootElement.AppendChild(Element);
                            }
                        }
                        tbl = GetImages(FilesXml);
                        PH_Main.Controls.Add(tbl);
                        // Returning here skips both the text path and the not-found check.
                        return;
                    }
                    // ReadFromTextFile yields "" on any failure, so a missing file and an empty
                    // file both end in NotFound.
                    TextData = ReadFromTextFile(Server.MapPath(s));
                }
                if (TextData == "")
                {
                    NotFound = true;
                }
                else
                {
                    // The format is the enum member whose name exactly equals the lowercased
                    // extension. If no member matches, StringToEnum throws, nothing is added, and
                    // the catch block takes over.
                    TextData = SyleTo.WebControls.Common.CHighlighter.Highlight(
                        TextData, (SyleTo.WebControls.Common.CHighlighter.
                        HighlightFormatValues)StringToEnum(typeof(
                        SyleTo.WebControls.Common.CHighlighter.
                        HighlightFormatValues), FileExtension));
                    PH_Main.Controls.Add(new LiteralControl(TextData));
                }
            }
            catch (System.Exception ex)
            {

                // On production the error is reported and the page still renders. Elsewhere,
                // throw; rethrows the original exception with its stack.
                if (Main.IsProductionServer)
                {
                    try
                    {
                        SyleTo.DataGrid.Installation.Error.RaiseError(new System.Exception(), 
                            SyleTo.DataGrid.Installation.Error.GetParentMethod(), 
                            "Error detected! Description: " + ex.Message, 
                            this);
                    }
                    catch (System.Exception ex2)
                    {
                        // This runs only if reporting itself fails. The message is flattened to
                        // one line, and its single quotes and backslashes are swapped for token
                        // strings so the message cannot end the JavaScript string literal in
                        // SendError('...') early.
                        string Err = ex2.Message.Replace("\r\n", ",");
                        Err = Err.Replace("'", "##99");
                        Err = Err.Replace(@"\", "$$78");

                        // The fixed key lets at most one SendError script be registered per page,
                        // even if several controls fail.
                        if (!this.Page.IsStartupScriptRegistered("Err_Script"))
                        {
                            string strScript = @"<script type=""text/javascript"">
<!--
try{
SendError('" + Err + @"');
}catch(e){}
-->
</script>";
                            this.Page.RegisterStartupScript("Err_Script",
                                strScript);
                        }
                    }
                }
                else
                {
                    throw;
                }
            }
            // Checked after the try/catch. Clearing first leaves the placeholder holding only the
            // message.
            if (NotFound)
            {
                PH_Main.Controls.Clear();
                PH_Main.Controls.Add( new LiteralControl("Data Not Found!"));
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion


        /// <summary>
        /// Builds a table of four columns from the file elements made in Page_Load; each cell holds
        /// a framed thumbnail with the file name below it. The row count is ceil(count / 4): 9
        /// images give 3 rows and 12 cells, and the last three cells hold only a non-breaking
        /// space. An empty list gives a table with no rows.
        /// </summary>
        private Table GetImages(XmlDocument Files)
        {
            Table tbl = new Table();
            string ImgURL = "";
            string ImgKey = "";
            int Cols = 4;
            int Rows = 0;

            XmlNode RootElement = Files.DocumentElement;
            XmlNode Element = null;
            double Max = 0;

            Max = System.Math.Ceiling((double)RootElement.ChildNodes.Count / 
                (double)Cols);
            // After Ceiling, Max is a whole number, so its string form, such as "3", parses as an
            // int.
            Rows = int.Parse(Max.ToString());

            tbl.Attributes.Add("border", "0");
            tbl.Attributes.Add("cellpadding", "4");
            tbl.Attributes.Add("cellspacing", "0");
            tbl.Attributes.Add("width", "100%");

            TableRow row;
            TableCell cell;

            for (int i = 1; i <= Rows; i++)
            {
                row = new TableRow();
                for (int j = 1; j <= Cols; j++)
                {
                    cell = new TableCell();
                    // 100 / Cols is integer division, giving 25% per cell with four columns.
                    cell.Attributes.Add("style", 
                        "width:" + (100 / Cols) + "%");
                    cell.Attributes.Add("align", "center");

                    // Cell (i, j) takes id (i - 1) * 4 + j; for example, row 2, column 3 takes id
                    // 7. This relies on the ids running 1..N without gaps.
                    Element = Files.SelectSingleNode(
                        "//file[@id=" +
                        ((i - 1) * Cols + j) + "]");
                    if (Element != null)
                    {
                        ImgURL = Element.Attributes["val"].Value;
                        ImgKey = Element.Attributes["key"].Value;

                        string HTML = "";
                        HTML += "<table border=0 cellpadding=2 cellspacing=0>";
                        // 18×18 is the fallback thumbnail size. The empty catch below keeps these
                        // values when measuring throws.
                        int W = 18;
                        int H = 18;
                        try
                        {
                            GetImageSize(ImgURL, out W, out H);
                            int MaxW = 74;
                            int MaxH = 74;

                            // Oversized images shrink by the larger of the two ratios, so both
                            // sides fit within 74 and the aspect ratio holds. For example, 200×100
                            // gives ratios 2.70 and 1.35, so the image becomes 74×37. Images
                            // within 74×74 keep their own size.
                            if (W > MaxW | H > MaxH)
                            {
                                double ratW = (double)W / (double)MaxW;
                                double ratH = (double)H / (double)MaxH;
                                double rat = System.Math.Max(ratW, ratH);

                                W = (int)(W / rat);
                                H = (int)(H / rat);
                            }
                        }
                        catch
                        {
                        }

                        string URL = ImgURL;
                        // On production the application path is removed, so "/App/Skins/XP/a.gif"
                        // becomes "/Skins/XP/a.gif". Replace removes every occurrence, not only
                        // the leading one.
                        if (Main.IsProductionServer == true)
                            URL = URL.Replace(ApplicationPath, "");

                        HTML += @"<tr><td align=center style=""border:solid 1px gray;width:80px;height:80px;background-color:#efefef;""><img src=""" + 
URL + @""" border=0 width=" + W + @" height=" + H + 
@"></td></tr>";
                        HTML += "</table>";

                        cell.Controls.Add(new LiteralControl(HTML));
                        cell.Controls.Add(new LiteralControl(
                            "<span class=imglbl>" + ImgKey + "</span>"));
                    }
                    else
                    {
                        cell.Controls.Add(new LiteralControl("&nbsp;"));

                    }

                    row.Cells.Add(cell);
                }
                tbl.Rows.Add(row);
            }
            return tbl;
        }
        /// <summary>
        /// Decodes the whole image to read its pixel size. Absolute http or https URLs are fetched
        /// through GetStreamFromURL. Any other value is treated as a virtual path and opened from
        /// disk with shared read access, and that file stream is closed once decoding ends. If
        /// reading the size throws, the out values become 18×18; the decoded image is always
        /// disposed. A failure to open or decode propagates to the caller.
        /// </summary>
        private void GetImageSize(string ImgURL, out int Width, out int Height)
        {
            System.Drawing.Image Img = null;
            System.IO.Stream s = null;
            if (ImgURL.ToLower().IndexOf("http://") == 0 | 
                ImgURL.ToLower().IndexOf("https://") == 0)
            {
                s = GetStreamFromURL(ImgURL);
                Img = System.Drawing.Image.FromStream(s);
            }
            else
            {
                s = new System.IO.FileStream(
                    HttpContext.Current.Request.MapPath(ImgURL),
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read,
                    System.IO.FileShare.Read);
                try
                {
                    Img = System.Drawing.Image.FromStream(s);
                }
                finally
                {
                    s.Close();
                }
            }
            try
            {
                Width = Img.Width;
                Height = Img.Height;
            }
            catch
            {
                Width = 18;
                Height = 18;
            }
            finally
            {
                Img.Dispose();
            }
        }
        /// <summary>
        /// Gives the request a 5000 ms timeout and returns the live response stream; closing it is
        /// left to the caller.
        /// </summary>
        private System.IO.Stream GetStreamFromURL(string URL)
        {
            WebRequest objRequest;
            System.IO.Stream urlStream = null;

            objRequest = WebRequest.Create(URL);
            objRequest.Timeout = 5000;

            urlStream = objRequest.GetResponse().GetResponseStream();

            return urlStream;
        }
        /// <summary>
        /// Reads the whole file as UTF-8 unless a byte order mark indicates otherwise. Any failure,
        /// such as a missing file or a refused open, is swallowed and yields "".
        /// </summary>
        private string ReadFromTextFile(string FileWithPath)
        {
            string strOut = "";
            try
            {
                System.IO.FileStream fs = 
                    new System.IO.FileStream(FileWithPath,
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read,
                    System.IO.FileShare.Read);
                System.IO.StreamReader sr = new System.IO.StreamReader(fs);
                strOut = sr.ReadToEnd();

                //Close all open objects
                sr.Close();
                fs.Close();
            }
            catch
            {
            }
            return strOut;
        }
        /// <summary>
        /// Finds the public field of t whose name equals Value exactly, case included, and returns
        /// its static value; for an enum type this is the member of that name. If nothing matches,
        /// it throws with a message naming both the value and the type.
        /// </summary>
        private object StringToEnum(Type t, string Value)
        {
            foreach (System.Reflection.FieldInfo fi in t.GetFields())
            {
                if (fi.Name == Value)
                    return fi.GetValue(null);
            }
            throw new Exception(string.Format("Can't convert {0} to {1}", 
                Value, t.ToString()));
        }
    }
}
