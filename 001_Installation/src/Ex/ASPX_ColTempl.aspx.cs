using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyleTo.DataGrid.Installation.Common;
using System.Web.UI;
namespace SyleTo.DataGrid.Installation.Ex
{
	/// <summary>
	/// Summary description for ASPX_ColTempl.
	/// </summary>
	public class ASPX_ColTempl : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.PlaceHolder PH_Main;
		//This User Control path
		private string UC_PATH="Ex/UC_ColTempl.ascx";
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Both control paths start with ApplicationPath, so Main is set up first whenever
				// it is still empty.
				if(Main.ApplicationPath==""){Main.Init();}
				UC_Main m=(UC_Main)LoadControl(Main.ApplicationPath+"/Common/UC_Main.ascx");
				m.ID="m";

				Control c = LoadControl(Main.ApplicationPath+"/"+UC_PATH);
				c.ID="UC";
				m.Refl_SetProperty(c,"PrintVersionLinkParameter",UC_PATH);
				// The example joins the frame before the frame joins the page, so both catch up on
				// page events together.
				m.PH_MainData.Controls.Add(c);
				
				PH_Main.Controls.Add(m);
			}
			catch(Exception ex)
			{ 
				//Error Section
				if(Main.IsProductionServer)
				{
					try
					{
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(),SyleTo.DataGrid.Installation.Error.GetParentMethod(),"Error detected! Description: "+ex.Message,this);
					}
					catch(Exception exc)
					{
						// Line breaks, quotes and backslashes are swapped out so the message
						// cannot break the single-quoted JavaScript literal below.
						string ExcMsg=exc.Message.Replace("\r\n",",");
						ExcMsg=ExcMsg.Replace("'","##99");
						ExcMsg=ExcMsg.Replace(@"\","$$78");
						if(!Page.IsStartupScriptRegistered("Err_Script"))
						{
							string Err_Script=@"<script type=""text/javascript"">
<!--
try{
SendError('"+ExcMsg+@"');
}catch(e){}
-->
</script>";
							Page.RegisterStartupScript("Err_Script",Err_Script);
						}
					}
				}  
				else
				{
					// Outside production the error propagates with its stack trace intact.
					throw;
				}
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
	}
}
