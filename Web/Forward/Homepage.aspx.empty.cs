/*
 * Declares a web page whose load handler does nothing. It also holds a block of public fields for
 * file and folder work: path, name and display strings that start empty, folder and file-system
 * objects, a text stream, and a flag and size for each of an image folder and a document folder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using nce.scripting;
using System.Data.SqlClient;
using BusinessLayer;
using System.Web.Services;

public class Forward_Homepage : System.Web.UI.Page
{
    protected Label Label1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    #region File Management Source Code

    public string strTemp = "";
    public string strPath = "";
    public string strServerName = "";
    public string strPhysicalPath = "";
    public string strFile = "";
    public string strFolderDesc = "";
    public string strDisplay = "";
    public Folder objItem;
    public FileSystemObject objFSO;
    public Folder objFolder;
    public Folders subFolders;
    public FileSystemObject fs;
    public TextStream ts;
    /// <summary>
    /// The object fields start null and the flags start false until something assigns them.
    /// </summary>
    public bool imgExist;
    public bool docExist;
    public Folder imgFolder;
    public int imgSize;
    public Folder docFolder;
    public int docSize;



    #endregion
}
