/*
 * Brings a client program up to date and then starts it. On load it downloads a remote XML file
 * list and compares it with the local copy by file name and the numeric "var" column. It queues
 * each file that is missing locally or has a higher remote "var" into two parallel lists. A
 * one-shot timer then downloads the queued files into folders under the startup directory. After
 * every file succeeds, the remote list is saved as the new local list, and the client is launched.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.Timers;
using System.IO;
using System.Threading;

namespace RalvoRix.AutoUpdate
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblfile;
		private System.Windows.Forms.ProgressBar progressBar1;
		/// <summary>
		/// AutoReset is false and SynchronizingObject is the form, so Elapsed fires once on the UI
		/// thread and the loop can update controls directly.
		/// </summary>
		private System.Timers.Timer timer1;
        private System.Data.DataSet nSet;
		private string url;
        /// <summary>
        /// Holds the downloaded remote list; it becomes the local list only after a full successful
        /// update.
        /// </summary>
        private System.Data.DataSet uSet;
		private WebClient webClient;
		private string strdownfilelist;
		private string strlocalfilelist;
		private string strclientProgram;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Kept index-aligned with path: entry i of each describes the same file.
		/// </summary>
		private ArrayList files=new ArrayList();
		private ArrayList path=new ArrayList();
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.lblfile = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblfile
            // 
            this.lblfile.Location = new System.Drawing.Point(47, 19);
            this.lblfile.Name = "lblfile";
            this.lblfile.Size = new System.Drawing.Size(100, 23);
            this.lblfile.TabIndex = 3;
            this.lblfile.Text = "正在下载：";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(49, 54);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(472, 23);
            this.progressBar1.TabIndex = 2;
            // 
            // timer1
            // 
            this.timer1.AutoReset = false;
            this.timer1.SynchronizingObject = this;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 104);
            this.ControlBox = false;
            this.Controls.Add(this.lblfile);
            this.Controls.Add(this.progressBar1);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "正在更新程序.....";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
            this.ResumeLayout(false);

		}
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Keeps the window hidden while the version check runs.
			this.Visible=false;
			url=ConfigurationSettings.AppSettings["downloadUrl"];
			strdownfilelist=ConfigurationSettings.AppSettings["downfilelist"];
			strlocalfilelist=ConfigurationSettings.AppSettings["localfilelist"];
			strclientProgram=ConfigurationSettings.AppSettings["clientProgram"];
			// Sets an empty global proxy so later WebClient requests go direct.
			GlobalProxySelection.Select=GlobalProxySelection.GetEmptyWebProxy();
			webClient=new WebClient();
			try
			{
				webClient.DownloadFile(url+strdownfilelist,Application.StartupPath+"\\"+strdownfilelist);
			}
			catch(Exception ex)
			{
				// Without a remote list nothing can be compared, so the updater exits without
				// launching the client.
				MessageBox.Show(ex.Message);
				Application.Exit();
				return;
			}
			
			uSet=new DataSet();
			uSet.ReadXml(Application.StartupPath+"\\"+strdownfilelist);
            nSet = new DataSet();
            
			if(File.Exists(Application.StartupPath+"\\"+strlocalfilelist))
			{
				nSet.ReadXml(Application.StartupPath+"\\"+strlocalfilelist);
				DataTable uTable=uSet.Tables["file"];
				DataTable nTable=nSet.Tables["file"];
				foreach(DataRow uRow in uTable.Rows)
				{
					// Doubles single quotes so a file name containing one stays valid in the
					// Select filter.
					DataRow[] dr = nTable.Select("filename='"+uRow["filename"].ToString().Replace("'","''")+"'");
					if(dr.Length > 0)
					{
						// For example, remote var 5 against local 3 queues the file, while an
						// equal or lower remote var skips it.
						if(Convert.ToInt32(uRow["var"])>Convert.ToInt32(dr[0]["var"]))
						{
							files.Add(uRow["filename"]);
							path.Add(uRow["path"]);
						}
					}
					else
					{
						files.Add(uRow["filename"]);
						path.Add(uRow["path"]);
					}
				}

			}
			else
			{
				foreach(DataRow uRow in uSet.Tables["file"].Rows)
				{
					files.Add(uRow["filename"]);
					path.Add(uRow["path"]);
				}
			}
			


			// With nothing queued, the client starts at once and the timer is never used.
			if(files.Count>0)
			{
				timer1.Enabled=true;
				timer1.Start();              
			}
			else
			{
				Process.Start(Path.Combine(Application.StartupPath,strclientProgram));
				this.Close();
				Application.Exit();
			}
		}

		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			System.Threading.Thread.Sleep(1000);
			lock(files)
			{
				// The first cell of the "path" table goes between the folder part and the file
				// name when building each download URL.
				string xmlpath=Convert.ToString(uSet.Tables["path"].Rows[0][0]);
				progressBar1.Maximum=files.Count;
				string localpath="";
				string httppath="";
				for(int i=0;i<files.Count;i++)
				{
					object fileitem=files[i];
					object pathitem=path[i];
					try
					{
						if(pathitem.ToString() =="")
						{
							localpath=Application.StartupPath+"\\"+fileitem.ToString();
							httppath=url+xmlpath+fileitem.ToString();
						}
						else
						{
							// Rejects rooted folders, or ones like "..\x" that resolve outside the
							// startup directory, before creating any directory.
							if(Path.IsPathRooted(pathitem.ToString()) || !IsUnderStartupPath(Application.StartupPath+"\\"+pathitem.ToString()))
							{
								throw new InvalidDataException("Invalid path: "+pathitem.ToString());
							}
							if(!Directory.Exists(Application.StartupPath+"\\"+pathitem.ToString()))
							{
								Directory.CreateDirectory(Application.StartupPath+"\\"+pathitem.ToString());
							}
							localpath=Application.StartupPath+"\\"+pathitem.ToString()+"\\"+fileitem.ToString();
							httppath = url+pathitem.ToString()+xmlpath+fileitem.ToString();
						}
						if(Path.IsPathRooted(fileitem.ToString()) || !IsUnderStartupPath(localpath))
						{
							throw new InvalidDataException("Invalid file name: "+fileitem.ToString());
						}

						
						lblfile.Text=fileitem.ToString();
						this.Refresh();
						webClient.DownloadFile(httppath,localpath);
					}
					catch(Exception ex)
					{
						// Any failure still launches the client, but skips saving the local list,
						// so the next run queues the same files again.
						MessageBox.Show(ex.Message);
						timer1.Stop();
						Process.Start(Path.Combine(Application.StartupPath,strclientProgram));
						timer1.Close();
						this.Close();
						Application.Exit();
						return;
					}
					progressBar1.Value+=1;
				}
				timer1.Stop();
				// Written only after every file succeeded, so the local versions match what is on
				// disk.
				uSet.WriteXml(Application.StartupPath+"\\"+strlocalfilelist);
				Process.Start(Path.Combine(Application.StartupPath,strclientProgram));
				this.Close();
				Application.Exit();
			}
		}

		private static bool IsUnderStartupPath(string candidate)
		{
			// Appending the separator stops a sibling such as "C:\AppX" from matching the base
			// "C:\App".
			string basePath=Path.GetFullPath(Application.StartupPath).TrimEnd(Path.DirectorySeparatorChar)+Path.DirectorySeparatorChar;
			string fullPath=Path.GetFullPath(candidate);
			return fullPath.StartsWith(basePath,StringComparison.OrdinalIgnoreCase);
		}
	}
}
