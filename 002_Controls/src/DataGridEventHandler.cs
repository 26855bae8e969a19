/*
 * Declares the delegate signature for grid event handlers, which take the sending object and a
 * DataGridEventArgs.
 */
namespace SyleTo.WebControls
{
    using SyleTo.WebControls.Common;
    using System;
    using System.Collections;
    using System.Data;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Xml.Serialization;

    public delegate void DataGridEventHandler(object sender, DataGridEventArgs e);
}
