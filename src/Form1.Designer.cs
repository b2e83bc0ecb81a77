using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace OnlineTV2
{
    public class Form1 : Form
    {
        private TreeView treeView1;
        private Label label1;
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        private WebBrowser webBrowser1;
        private Button tv;
        private Button television;
        private Button sports;
        private Button help;
        private Button movies;
        private Button button7;
        private Label label2;
        private ListBox ListBox1;
        private Button button6;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private ProgressBar progressBar1;
        frmLogin _login = new frmLogin();

        private System.ComponentModel.IContainer components = null;
  public Form1()
        {
            InitializeComponent();
            backgroundWorker1.WorkerReportsProgress = true;
            this.Shown += new EventHandler(Form1_Shown);
        }

  void Form1_Shown(object sender, EventArgs e)
  {
      this.backgroundWorker1.RunWorkerAsync(10);
  }

  public void BuildTreeView(string MenuName, string strSql)
  {
      string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["solrorel"].ConnectionString;
      SqlConnection conn = new SqlConnection(ConnectionString);
      DataSet ds = new DataSet();
      conn.Open();

      SqlDataAdapter adapterParent = new SqlDataAdapter(strSql, conn);
      adapterParent.Fill(ds);
      conn.Close();
      DataTable dtbParent = ds.Tables[0];
      MethodInvoker BuildMenu=new MethodInvoker(
          delegate()
          {
              TreeNode parentNode = this.treeView1.Nodes.Add(MenuName);
              parentNode.ImageIndex = 0;
              this.treeView1.BeginUpdate();
              foreach (DataRow oRow in dtbParent.Rows)
              {
                  TreeNode node = parentNode.Nodes.Add(oRow["NAME"].ToString());
                  node.Tag = oRow["STREAMFILE"].ToString();
              }
              this.treeView1.EndUpdate();
          });
      if (this.treeView1.InvokeRequired)
      {
          this.Invoke(BuildMenu);
      }
      else
      {
          BuildMenu();
      }
      dtbParent.Dispose();
      ds.Dispose();
      adapterParent.Dispose();
  }
  public void StartEngine()
  {
      ImageList il = new ImageList();
      il.Images.Add(new Icon("favicon.ico"));
      if (this.treeView1.InvokeRequired)
      {
          this.Invoke((MethodInvoker)
                delegate
                {
                    this.treeView1.ImageList = il;
                    this.treeView1.Nodes.Clear();
                }
          );
      }

      if (ListBox1.InvokeRequired)
      {
          this.Invoke((MethodInvoker)
                delegate
                {
                    ListBox1.Hide();
                }
          );
      }

      if (webBrowser1.InvokeRequired)
      {
          this.Invoke((MethodInvoker)
                delegate
                {
                    webBrowser1.Hide();
                }
          );
      }
      if (axWindowsMediaPlayer1.InvokeRequired)
      {
          this.Invoke((MethodInvoker)
                delegate
                {
                    axWindowsMediaPlayer1.Show();
                }
          );
      }
      string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["solrorel"].ConnectionString;

      SqlConnection conn = new SqlConnection(ConnectionString);
      conn.Open();
      SqlCommand myCommand = new SqlCommand("SELECT TOP 1 * FROM solrorel.ScreenMessage", conn);
      SqlDataReader myDataReader;
      myDataReader = myCommand.ExecuteReader();
      while (myDataReader.Read())
      {
          if (this.label1.InvokeRequired)
          {
              this.Invoke((MethodInvoker)
                    delegate
                    {
                        this.label1.Text = myDataReader["screenmessage"].ToString();
                    }
              );
          }

      }

      myDataReader.Close();
      conn.Close();


      axWindowsMediaPlayer1.enableContextMenu = false;

      treeView1.NodeMouseClick -= new TreeNodeMouseClickEventHandler(treeView1_NodeMouseClick);
      treeView1.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeView1_NodeMouseClick);
      treeView1.AfterCheck -= new TreeViewEventHandler(treeView1_AfterCheck);
      treeView1.AfterCheck += new TreeViewEventHandler(treeView1_AfterCheck);
      treeView1.AfterSelect -= new TreeViewEventHandler(treeView1_AfterSelect);
      treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
      this.ListBox1.SelectedValueChanged -= new System.EventHandler(this.ListBox1_SelectedValueChanged);
      this.ListBox1.SelectedValueChanged += new System.EventHandler(this.ListBox1_SelectedValueChanged);

      conn = new SqlConnection(ConnectionString);
      DataSet ds = new DataSet();
      conn.Open();
      SqlDataAdapter adapterC = new SqlDataAdapter("select distinct country from solrorel.tvcountries order by country", conn);
      adapterC.Fill(ds);
      conn.Close();
      DataTable dtbParentC = ds.Tables[0];

      MethodInvoker BuildMenu = new MethodInvoker(
          delegate()
          {

              TreeNode parentNode = this.treeView1.Nodes.Add("World Channels");        
          foreach (DataRow o in dtbParentC.Rows)
                       {
                               TreeNode node = parentNode.Nodes.Add(o["country"].ToString());

                               DataSet ds2 = new DataSet();
                               SqlDataAdapter adapter2 = new SqlDataAdapter("SELECT TOP 5 * FROM SOLROREL.TVCOUNTRIES WHERE country = @country and status = 'on' and tvtype = 'Media Player' Order by Name", conn);
                               adapter2.SelectCommand.Parameters.AddWithValue("@country", o["country"].ToString());
                               adapter2.Fill(ds2);
                               conn.Close();
                               DataTable dtbParent2 = ds2.Tables[0];
                        foreach (DataRow r in dtbParent2.Rows)
                        {
                            TreeNode node2 = node.Nodes.Add(r["NAME"].ToString());
                            node2.Tag = r["STREAMFILE"].ToString();
                        }

                        ds2.Dispose();
                        adapter2.Dispose();
                        dtbParent2.Dispose();
                        dtbParentC.Dispose();
                        ds.Dispose();
                        adapterC.Dispose();
                       }

          BuildTreeView("New TV Channels", "SELECT TOP 10 NAME , STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'NewTVChannel' and status = 'on' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("Movie Channels", "SELECT TOP 10 NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'Movies' and status = 'on' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("Live Social", "SELECT  DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE DESCRIPTION = 'justinsocial' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("TV Shows", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE DESCRIPTION = 'TVSHOWS' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("Featured Films", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'MOVIESHULU' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("News", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'NEWSCHANNEL' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("Entertainment", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'Entertainment' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("Kids TV", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'kids' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("Music", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'music' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("Documentaries", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'Documentaries' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("Educational", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'Educational' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("Shopping", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'Shopping' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("Lifestyle Channels", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'Lifestyle' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
          BuildTreeView("Others/Cams", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'OTHERS' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");

              this.treeView1.Nodes.Add("About");
          }
      );
      if (this.treeView1.InvokeRequired)
      {
          this.Invoke(BuildMenu);
      }

      if (this.treeView1.InvokeRequired)
      {
          this.Invoke((MethodInvoker)
                delegate
                {

                    treeView1.CollapseAll();
                    treeView1.Nodes[0].Expand();
        //Nothing should go after this line in the load. anything added afterward will get done after the main window start
                }
          );
      }

  }

  private void treeView1_DoubleClick(object sender, EventArgs e)
  {
     
    
  }


  private void treeView1_TreeNodeCheckChanged(object o, TreeNodeMouseClickEventArgs e)
  {
      
  }

  private void treeView1_NodeMouseClick(object o, TreeNodeMouseClickEventArgs e)
  {
    
  }

  private void treeView1_AfterExpand(object o, TreeNodeMouseClickEventArgs e)
  {
      
  }

  private void treeView1_AfterCheck(object o, TreeViewEventArgs e)
  {
     

  }


  private void treeView1_AfterSelect(object o, TreeViewEventArgs e)
  {
      try
      {
          int isswf = 0;
          int iscode = 0;
          if (treeView1.SelectedNode.ToString() == "TreeNode: About")
          {
              MessageBox.Show("KitePlayer Version 1.1.4 - All rights reserved. Updates updates and new channels available at http://www.tvportal.example - contact @ admin@tvportal.example");
          }
          else
          {
              if (e.Node.Tag.ToString() != null)
              {
                  string streamFile = e.Node.Tag.ToString();
                  iscode = streamFile.IndexOf("<object", 0);

                  isswf = streamFile.IndexOf(".swf", 0);

                  iscode = streamFile.IndexOf("</object>", 0);
                  if (iscode == -1)
                  {
                      iscode = streamFile.IndexOf("</iframe>", 0);
                  }

                  if (iscode > 0)
                  {//show webbrowser1
                      axWindowsMediaPlayer1.Hide();
                      axWindowsMediaPlayer1.close();
                      if (webBrowser1.IsDisposed)
                      {
                          this.webBrowser1 = new WebBrowser();

                          this.webBrowser1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                          this.webBrowser1.Location = new System.Drawing.Point(182, 12);
                          this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
                          this.webBrowser1.Name = "webBrowser1";
                          this.webBrowser1.ScrollBarsEnabled = false;
                          this.webBrowser1.Size = new System.Drawing.Size(712, 500);
                          this.webBrowser1.TabIndex = 8;
                          this.webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentCompleted);
                          this.Controls.Add(this.webBrowser1);
                      }
                      webBrowser1.Show();
                      webBrowser1.ScriptErrorsSuppressed = true;
                      webBrowser1.Navigate("about:blank");
                      HtmlDocument doc = webBrowser1.Document;
                      doc?.Write(String.Empty);
                      webBrowser1.AllowNavigation = true;
                      webBrowser1.DocumentText = streamFile;
                  }
                  else if (isswf == -1)
                  {
                      //hide webbrowserif code is wmv
                      if (!webBrowser1.IsDisposed)
                      {

                          if (webBrowser1.Document != null)
                          {
                              webBrowser1.Hide();
                              HtmlDocument doc = webBrowser1.Document;
                              doc.Write(String.Empty);
                              webBrowser1.Stop();
                              webBrowser1.Dispose();
                          }
                      }
                      axWindowsMediaPlayer1.Show();
                      axWindowsMediaPlayer1.URL = e.Node.Tag.ToString();
                  }
              }
          }

      }
      catch (System.Exception)
      {
      }
  }

  private void webBrowser1_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
  {
      //disable alert window to open a new inbrowser pop window. This = close browser window
      e.Cancel = true;
  }

  private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
  {
      
  }

  private void axWindowsMediaPlayer1_Enter(object sender, EventArgs e)
  {

  }

  private void webBrowser1_DocumentCompleted_1(object sender, WebBrowserDocumentCompletedEventArgs e)
  {

  }

  private void tv_Click(object sender, EventArgs e)
  {
      ListBox1.Hide();
      treeView1.Show();
      if (!backgroundWorker1.IsBusy)
      {
          backgroundWorker1.RunWorkerAsync(10);
      }
  }

  private void television_Click(object sender, EventArgs e)
  {

      ListBox1.Hide();
      treeView1.Show();

      string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["solrorel"].ConnectionString;
      SqlConnection conn = new SqlConnection(ConnectionString);
      conn.Open();
      SqlCommand myCommand = new SqlCommand("SELECT TOP 1 * FROM solrorel.ScreenMessage", conn);
      SqlDataReader myDataReader;
      myDataReader = myCommand.ExecuteReader();
      while (myDataReader.Read())
      {
          this.label1.Text = myDataReader["screenmessage"].ToString();
      }

      myDataReader.Close();
      conn.Close();


      axWindowsMediaPlayer1.enableContextMenu = false;

      treeView1.Nodes.Clear();

      treeView1.NodeMouseClick -= new TreeNodeMouseClickEventHandler(treeView1_NodeMouseClick);
      treeView1.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeView1_NodeMouseClick);
      treeView1.AfterCheck -= new TreeViewEventHandler(treeView1_AfterCheck);
      treeView1.AfterCheck += new TreeViewEventHandler(treeView1_AfterCheck);
      treeView1.AfterSelect -= new TreeViewEventHandler(treeView1_AfterSelect);
      treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
      conn = new SqlConnection(ConnectionString);
      DataSet ds = new DataSet();
      conn.Open();
      SqlDataAdapter adapterC = new SqlDataAdapter("select distinct country from solrorel.tvcountries order by country", conn);
      adapterC.Fill(ds);
      conn.Close();
      DataTable dtbParentC = ds.Tables[0];

      TreeNode parentNodeC = this.treeView1.Nodes.Add("Radios WorldWide");
      foreach (DataRow oC in dtbParentC.Rows)
      {
          TreeNode nodeC = parentNodeC.Nodes.Add(oC["country"].ToString());

          DataSet ds2 = new DataSet();
          SqlDataAdapter adapter2 = new SqlDataAdapter("SELECT NAME, STREAMFILE FROM SOLROREL.STATIONS WHERE country = @country and status = 'on' and Streamtype = 'Media Player' Order by Name", conn);
          adapter2.SelectCommand.Parameters.AddWithValue("@country", oC["country"].ToString());
          adapter2.Fill(ds2);
          conn.Close();

          DataTable dtbParent2 = ds2.Tables[0];
          foreach (DataRow o2 in dtbParent2.Rows)
          {
              TreeNode node2 = nodeC.Nodes.Add(o2["NAME"].ToString());
              node2.Tag = o2["STREAMFILE"].ToString();
          }
          ds2.Dispose();
          adapter2.Dispose();
          dtbParent2.Dispose();

          dtbParentC.Dispose();
          ds.Dispose();
          adapterC.Dispose();

          treeView1.CollapseAll();
          treeView1.Nodes[0].Expand();
      }

  }

  private void sports_Click(object sender, EventArgs e)
  {
      string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["solrorel"].ConnectionString;
      string select = "SELECT DISTINCT NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'SPORTS' and status = 'on' and tvtype = 'Media Player' Order by Name";
      SqlDataAdapter dataadapter = new SqlDataAdapter(select, ConnectionString);
      DataSet ds = new DataSet();
      treeView1.Nodes.Clear();
      treeView1.Hide();
      ListBox1.Show();
      dataadapter.Fill(ds, "SOLROREL.TVS");
      ListBox1.DataSource = ds;
      ListBox1.DataSource = ds.Tables[0];
      ListBox1.DisplayMember = "name";
      ListBox1.ValueMember = "streamfile";
  }

  private void ListBox1_SelectedValueChanged(object sender, EventArgs e)
  {
      try
      {
          int isswf = 0;
          int iscode = 0;
          if (ListBox1.SelectedValue.ToString() != null)
          {
              string streamFile = ListBox1.SelectedValue.ToString();
              iscode = streamFile.IndexOf("<object", 0);

              isswf = streamFile.IndexOf(".swf", 0);

              iscode = streamFile.IndexOf("</object>", 0);
              if (iscode == -1)
              {
                  iscode = streamFile.IndexOf("</iframe>", 0);
              }

              if (iscode > 0)
              {//show webbrowser1
                  axWindowsMediaPlayer1.Hide();
                  axWindowsMediaPlayer1.close();
                  if (webBrowser1.IsDisposed)
                  {
                      this.webBrowser1 = new WebBrowser();
                      this.webBrowser1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                      this.webBrowser1.Location = new System.Drawing.Point(182, 22);
                      this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
                      this.webBrowser1.Name = "webBrowser1";
                      this.webBrowser1.ScrollBarsEnabled = false;
                      this.webBrowser1.Size = new System.Drawing.Size(712, 500);
                      this.webBrowser1.TabIndex = 8;
                      this.webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentCompleted);
                      this.Controls.Add(this.webBrowser1);
                  }
                  webBrowser1.Show();
                  webBrowser1.ScriptErrorsSuppressed = true;
                  webBrowser1.Navigate("about:blank");
                  HtmlDocument doc = webBrowser1.Document;
                  doc?.Write(String.Empty);
                  webBrowser1.AllowNavigation = true;
                  webBrowser1.DocumentText = streamFile;
              }
              else if (isswf == -1)
              {
                  //hide webbrowserif code is wmv
                  if (!webBrowser1.IsDisposed)
                  {

                      if (webBrowser1.Document != null)
                      {
                          webBrowser1.Hide();
                          HtmlDocument doc = webBrowser1.Document;
                          doc.Write(String.Empty);
                          webBrowser1.Stop();
                          webBrowser1.Dispose();
                      }
                  }
                  axWindowsMediaPlayer1.Show();
                  if (ListBox1.SelectedValue.ToString() != "System.Data.DataRowView" & ListBox1.SelectedValue.ToString() != "System.Data.DataViewManagerListItemTypeDescriptor")
                  {
                      axWindowsMediaPlayer1.URL = ListBox1.SelectedValue.ToString();
                  }
              }
          }

      }
      catch (System.Exception)
      {
      }
   
  }

  private void help_Click(object sender, EventArgs e)
  {
      
      MessageBox.Show("For Help Please contact us @ support@tvportal.example");
  }

  private void button7_Click(object sender, EventArgs e)
  {
      

      //Information
      MessageBox.Show("KitePlayer Version 1.1.4 - All rights reserved. Updates updates and new channels available at http://www.tvportal.example- contact @ admin@tvportal.example");
  }

  private void movies_Click(object sender, EventArgs e)
  {
      string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["solrorel"].ConnectionString;
      string select = "SELECT DISTINCT NAME, STREAMFILE FROM SOLROREL.TVS WHERE (DESCRIPTION = 'Movies' OR DESCRIPTION = 'MOVIESJUSTIN') and status = 'on' Order by Name";
      SqlDataAdapter dataadapter = new SqlDataAdapter(select, ConnectionString);
      DataSet ds = new DataSet();
      treeView1.Nodes.Clear();
      treeView1.Hide();
      ListBox1.Show();
      dataadapter.Fill(ds, "SOLROREL.TVS");
      ListBox1.DataSource = ds;
      ListBox1.DataSource = ds.Tables[0];
      ListBox1.DisplayMember = "name";
      ListBox1.ValueMember = "streamfile";
  }

  private void button6_Click(object sender, EventArgs e)
  {
      //report this station
      string PublicIP = "";
      string computerName = Dns.GetHostName();
      IPHostEntry host = Dns.GetHostEntry(computerName);
      if (host.AddressList.Length > 2)
      {
          PublicIP = host.AddressList[2].ToString();
      }

      DateTime now = DateTime.Now;
      string datetime = string.Format("{0:d/M/yyyy HH:mm:ss}", now);
      string station = "";
      if (treeView1.SelectedNode != null)
      {
           station = treeView1.SelectedNode.ToString();
      }
      else { 
           station = ListBox1.Text;
      }
      station = station.Replace("TreeNode: ", "");
      string streamid = "";
      if(treeView1.SelectedNode != null){
      streamid = Convert.ToString(treeView1.SelectedNode.Tag);
      }
      else {
      streamid = Convert.ToString(ListBox1.SelectedValue);
      }


      string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["solrorel"].ConnectionString;

      SqlConnection Con = new SqlConnection(ConnectionString);

      Con.Open();
      SqlCommand SqlComm = Con.CreateCommand();

      //new version with IP
      SqlComm.CommandText = "INSERT INTO SOLROREL.REPORTSTATION2 VALUES( @NAME, @STATIONID, @DATETIME, @IPAddress )";
      SqlComm.Parameters.AddWithValue("@NAME", station);
      SqlComm.Parameters.AddWithValue("@STATIONID", streamid);
      SqlComm.Parameters.AddWithValue("@DATETIME", datetime);
      SqlComm.Parameters.AddWithValue("@IPAddress", PublicIP);
      try
      {
          SqlComm.ExecuteNonQuery();
      }
      finally
      {
          SqlComm.Connection.Close();
          Con.Close();
      }

      MessageBox.Show("Station " + station + " has beed reported. Thank you.");
  }

        // ************ BACKGROUND WORKER *******************

  private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
  {
      backgroundWorker1.ReportProgress(25);

      ImageList il = new ImageList();
      il.Images.Add(new Icon("favicon.ico"));
      if (this.treeView1.InvokeRequired)
      {
          this.Invoke((MethodInvoker)
                delegate
                {
                    this.treeView1.ImageList = il;
                    this.treeView1.Nodes.Clear();
                }
          );
      }

      if (ListBox1.InvokeRequired)
      {
          this.Invoke((MethodInvoker)
                delegate
                {
                    ListBox1.Hide();
                }
          );
      }

      if (webBrowser1.InvokeRequired)
      {
          this.Invoke((MethodInvoker)
                delegate
                {
                    webBrowser1.Hide();
                }
          );
      }
      if (axWindowsMediaPlayer1.InvokeRequired)
      {
          this.Invoke((MethodInvoker)
                delegate
                {
                    axWindowsMediaPlayer1.Show();
                }
          );
      }
      string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["solrorel"].ConnectionString;

      SqlConnection conn = new SqlConnection(ConnectionString);
      conn.Open();
      SqlCommand myCommand = new SqlCommand("SELECT TOP 1 * FROM solrorel.ScreenMessage", conn);
      SqlDataReader myDataReader;
      myDataReader = myCommand.ExecuteReader();
      while (myDataReader.Read())
      {
          if (this.label1.InvokeRequired)
          {
              this.Invoke((MethodInvoker)
                    delegate
                    {
                        this.label1.Text = myDataReader["screenmessage"].ToString();
                    }
              );
          }

      }

      myDataReader.Close();
      conn.Close();
      backgroundWorker1.ReportProgress(50);


      axWindowsMediaPlayer1.enableContextMenu = false;

      treeView1.NodeMouseClick -= new TreeNodeMouseClickEventHandler(treeView1_NodeMouseClick);
      treeView1.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeView1_NodeMouseClick);
      treeView1.AfterCheck -= new TreeViewEventHandler(treeView1_AfterCheck);
      treeView1.AfterCheck += new TreeViewEventHandler(treeView1_AfterCheck);
      treeView1.AfterSelect -= new TreeViewEventHandler(treeView1_AfterSelect);
      treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
      this.ListBox1.SelectedValueChanged -= new System.EventHandler(this.ListBox1_SelectedValueChanged);
      this.ListBox1.SelectedValueChanged += new System.EventHandler(this.ListBox1_SelectedValueChanged);

      conn = new SqlConnection(ConnectionString);
      DataSet ds = new DataSet();
      conn.Open();
      SqlDataAdapter adapterC = new SqlDataAdapter("select distinct country from solrorel.tvcountries order by country", conn);
      adapterC.Fill(ds);
      conn.Close();
      DataTable dtbParentC = ds.Tables[0];

      MethodInvoker BuildMenu = new MethodInvoker(
          delegate()
          {

              TreeNode parentNode = this.treeView1.Nodes.Add("World Channels");        
          foreach (DataRow o in dtbParentC.Rows)
                       {
                               TreeNode node = parentNode.Nodes.Add(o["country"].ToString());

                               DataSet ds2 = new DataSet();
                               SqlDataAdapter adapter2 = new SqlDataAdapter("SELECT TOP 5 * FROM SOLROREL.TVCOUNTRIES WHERE country = @country and status = 'on' and tvtype = 'Media Player' Order by Name", conn);
                               adapter2.SelectCommand.Parameters.AddWithValue("@country", o["country"].ToString());
                               adapter2.Fill(ds2);
                               conn.Close();
                               DataTable dtbParent2 = ds2.Tables[0];
                        foreach (DataRow r in dtbParent2.Rows)
                        {
                            TreeNode node2 = node.Nodes.Add(r["NAME"].ToString());
                            node2.Tag = r["STREAMFILE"].ToString();
                        }

                        ds2.Dispose();
                        adapter2.Dispose();
                        dtbParent2.Dispose();
                        dtbParentC.Dispose();
                        ds.Dispose();
                        adapterC.Dispose();
                       }
          }
      );
      if (this.treeView1.InvokeRequired)
      {
          this.Invoke(BuildMenu);
      }
      backgroundWorker1.ReportProgress(75);
      BuildTreeView("New TV Channels", "SELECT TOP 10 NAME , STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'NewTVChannel' and status = 'on' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("Movie Channels", "SELECT TOP 10 NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'Movies' and status = 'on' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("Live Social", "SELECT  DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE DESCRIPTION = 'justinsocial' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("TV Shows", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE DESCRIPTION = 'TVSHOWS' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("Featured Films", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'MOVIESHULU' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("News", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'NEWSCHANNEL' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("Entertainment", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'Entertainment' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("Kids TV", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'kids' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("Music", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'music' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("Documentaries", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'Documentaries' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("Educational", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'Educational' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("Shopping", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'Shopping' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("Lifestyle Channels", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'Lifestyle' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");
      BuildTreeView("Others/Cams", "SELECT DISTINCT TOP 10  NAME, STREAMFILE FROM SOLROREL.TVS WHERE NETONLY = 'OTHERS' AND STATUS = 'ON' and tvtype = 'Media Player' Order by Name");

          if (treeView1.InvokeRequired)
          {
              this.Invoke((MethodInvoker)
                    delegate
                    {
                        this.treeView1.Nodes.Add("About");
                    }
              );
          }
      backgroundWorker1.ReportProgress(100);

      if (this.treeView1.InvokeRequired)
      {
          this.Invoke((MethodInvoker)
                delegate
                {

                    treeView1.CollapseAll();
                    treeView1.Nodes[0].Expand();
        //Nothing should go after this line in the load. anything added afterward will get done after the main window start
                }
          );
      }
  }

  private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
  {
      this.progressBar1.Value = e.ProgressPercentage;
  }

  private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
  {
      if (e.Error != null)
      {
          MessageBox.Show(e.Error.Message);
      }
      progressBar1.Value = 0;
      progressBar1.Hide();
  }


  private void InitializeComponent()
  {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
      this.treeView1 = new System.Windows.Forms.TreeView();
      this.label1 = new System.Windows.Forms.Label();
      this.webBrowser1 = new System.Windows.Forms.WebBrowser();
      this.tv = new System.Windows.Forms.Button();
      this.television = new System.Windows.Forms.Button();
      this.sports = new System.Windows.Forms.Button();
      this.help = new System.Windows.Forms.Button();
      this.movies = new System.Windows.Forms.Button();
      this.button7 = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.ListBox1 = new System.Windows.Forms.ListBox();
      this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
      this.button6 = new System.Windows.Forms.Button();
      this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
      this.SuspendLayout();
      // 
      // treeView1
      // 
      this.treeView1.BackColor = System.Drawing.SystemColors.Window;
      this.treeView1.Location = new System.Drawing.Point(12, 52);
      this.treeView1.Name = "treeView1";
      this.treeView1.Size = new System.Drawing.Size(145, 413);
      this.treeView1.TabIndex = 1;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(312, 478);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(35, 13);
      this.label1.TabIndex = 2;
      this.label1.Text = "label1";
      // 
      // webBrowser1
      // 
      this.webBrowser1.Location = new System.Drawing.Point(181, 54);
      this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
      this.webBrowser1.Name = "webBrowser1";
      this.webBrowser1.Size = new System.Drawing.Size(712, 500);
      this.webBrowser1.TabIndex = 4;
      this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted_1);
      // 
      // tv
      // 
      this.tv.Image = ((System.Drawing.Image)(resources.GetObject("tv.Image")));
      this.tv.Location = new System.Drawing.Point(181, 5);
      this.tv.Name = "tv";
      this.tv.Size = new System.Drawing.Size(103, 43);
      this.tv.TabIndex = 5;
      this.tv.UseVisualStyleBackColor = true;
      this.tv.Click += new System.EventHandler(this.tv_Click);
      // 
      // television
      // 
      this.television.Image = ((System.Drawing.Image)(resources.GetObject("television.Image")));
      this.television.Location = new System.Drawing.Point(290, 5);
      this.television.Name = "television";
      this.television.Size = new System.Drawing.Size(108, 42);
      this.television.TabIndex = 6;
      this.television.UseVisualStyleBackColor = true;
      this.television.Click += new System.EventHandler(this.television_Click);
      // 
      // sports
      // 
      this.sports.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sports.BackgroundImage")));
      this.sports.Image = ((System.Drawing.Image)(resources.GetObject("sports.Image")));
      this.sports.Location = new System.Drawing.Point(404, 6);
      this.sports.Name = "sports";
      this.sports.Size = new System.Drawing.Size(108, 42);
      this.sports.TabIndex = 7;
      this.sports.UseVisualStyleBackColor = true;
      this.sports.Click += new System.EventHandler(this.sports_Click);
      // 
      // help
      // 
      this.help.Image = ((System.Drawing.Image)(resources.GetObject("help.Image")));
      this.help.Location = new System.Drawing.Point(518, 5);
      this.help.Name = "help";
      this.help.Size = new System.Drawing.Size(108, 42);
      this.help.TabIndex = 8;
      this.help.UseVisualStyleBackColor = true;
      this.help.Click += new System.EventHandler(this.help_Click);
      // 
      // movies
      // 
      this.movies.Image = ((System.Drawing.Image)(resources.GetObject("movies.Image")));
      this.movies.Location = new System.Drawing.Point(632, 5);
      this.movies.Name = "movies";
      this.movies.Size = new System.Drawing.Size(108, 42);
      this.movies.TabIndex = 9;
      this.movies.UseVisualStyleBackColor = true;
      this.movies.Click += new System.EventHandler(this.movies_Click);
      // 
      // button7
      // 
      this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
      this.button7.Location = new System.Drawing.Point(746, 6);
      this.button7.Name = "button7";
      this.button7.Size = new System.Drawing.Size(108, 42);
      this.button7.TabIndex = 11;
      this.button7.UseVisualStyleBackColor = true;
      this.button7.Click += new System.EventHandler(this.button7_Click);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(17, 6);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(51, 13);
      this.label2.TabIndex = 12;
      this.label2.Text = "OnlineTV";
      // 
      // ListBox1
      // 
      this.ListBox1.FormattingEnabled = true;
      this.ListBox1.Location = new System.Drawing.Point(20, 60);
      this.ListBox1.Name = "ListBox1";
      this.ListBox1.Size = new System.Drawing.Size(121, 381);
      this.ListBox1.TabIndex = 13;
      // 
      // axWindowsMediaPlayer1
      // 
      this.axWindowsMediaPlayer1.Enabled = true;
      this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(181, 53);
      this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
      this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
      this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(774, 413);
      this.axWindowsMediaPlayer1.TabIndex = 3;
      this.axWindowsMediaPlayer1.Enter += new System.EventHandler(this.axWindowsMediaPlayer1_Enter);
      // 
      // button6
      // 
      this.button6.Location = new System.Drawing.Point(181, 471);
      this.button6.Name = "button6";
      this.button6.Size = new System.Drawing.Size(125, 23);
      this.button6.TabIndex = 14;
      this.button6.Text = "Report station";
      this.button6.UseVisualStyleBackColor = true;
      this.button6.Click += new System.EventHandler(this.button6_Click);
      // 
      // backgroundWorker1
      // 
      this.backgroundWorker1.WorkerReportsProgress = true;
      this.backgroundWorker1.WorkerSupportsCancellation = true;
      this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
      this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
      this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
      // 
      // progressBar1
      // 
      this.progressBar1.Location = new System.Drawing.Point(877, 12);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(100, 23);
      this.progressBar1.TabIndex = 15;
      // 
      // Form1
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.ButtonFace;
      this.ClientSize = new System.Drawing.Size(1008, 500);
      this.Controls.Add(this.progressBar1);
      this.Controls.Add(this.button6);
      this.Controls.Add(this.ListBox1);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.button7);
      this.Controls.Add(this.movies);
      this.Controls.Add(this.help);
      this.Controls.Add(this.sports);
      this.Controls.Add(this.television);
      this.Controls.Add(this.tv);
      this.Controls.Add(this.webBrowser1);
      this.Controls.Add(this.axWindowsMediaPlayer1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.treeView1);
      this.Name = "Form1";
      this.Text = "OnlineTV";
      ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
  }

    }

}
