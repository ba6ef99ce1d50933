/*
 * Main window of the support utility. Run Test opens a Form2, runs SupportUtility.RUN on a worker
 * task, then reports the return code. The two report buttons show HTML files from
 * PlatformInfo.PlatformPath in the embedded browser. Send Report reveals an accept/reject panel
 * that passes the account text to Reporting.SendReport. The report buttons act only while the
 * shared PlatformInfo.HasRun flag is true. Each handler marks its own button blue with white text
 * and resets the other three to grey with black text.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Drawing;

namespace CustomerSupport
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds designer-created components so that Dispose can release them together.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button runTestButton;
		private System.Windows.Forms.Button viewDetailedButton;
		private System.Windows.Forms.WebBrowser webBrowser1;
		private System.Windows.Forms.Button sendReportButton;
		private System.Windows.Forms.Button reportSummaryButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Label header;
		private System.Windows.Forms.TextBox complianceText;
		private System.Windows.Forms.Button acceptButton;
		private System.Windows.Forms.Button rejectButton;
		private System.Windows.Forms.Label complianceMessage;
		private System.Windows.Forms.TextBox AcctInfoBox;
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Clears the shared flag on each new window, so the report buttons answer "Please Run
			// Test" until HasRun becomes true again.
			PlatformInfo.HasRun = false;
		}

		#region Button event handlers

		//Run test button 
		private async void RunTest_Click(object sender, System.EventArgs e)
		{
			complianceMessage.Text = "Running Test....";
			// Blanks the browser so a report shown from an earlier run is not left on screen
			// during the new test.
			webBrowser1.Navigate("about:blank");

			runTestButton.BackColor = System.Drawing.Color.FromArgb(255, 68, 143, 248);
			runTestButton.ForeColor = System.Drawing.Color.White;
			reportSummaryButton.BackColor = System.Drawing.Color.FromArgb(255, 189, 197, 204);
			reportSummaryButton.ForeColor = System.Drawing.Color.Black;
			sendReportButton.BackColor = System.Drawing.Color.FromArgb(255, 189, 197, 204);
			sendReportButton.ForeColor = System.Drawing.Color.Black;
			viewDetailedButton.BackColor = System.Drawing.Color.FromArgb(255, 189, 197, 204);
			viewDetailedButton.ForeColor = System.Drawing.Color.Black;
			// Hides the send-report panel in case it was open, since it sits in the same area as
			// the browser.
			complianceText.Visible = false;
			acceptButton.Visible = false;
			rejectButton.Visible = false;
			AcctInfoBox.Visible = false;

			// The progress window is handed to RUN and closed only after RUN returns, whatever
			// code it gives.
			Form2 form2 = new Form2();
			form2.Show();
			// The checks run off this thread so both windows keep painting; this window is
			// disabled meanwhile so that no other button acts on a report being written.
			Enabled = false;
			int returnCode = await System.Threading.Tasks.Task.Run(() => SupportUtility.RUN(form2));
			// Re-enabled before the result is shown, so the user can act as soon as the message
			// appears.
			Enabled = true;
			form2.Close();

			// A return code of 0 counts as success; any other value is shown as a failure together
			// with its number.
			if(returnCode==0)
			{
				complianceMessage.Text = "Run Test Complete Code " + returnCode;
			}
			else
			{
				complianceMessage.Text = "Run Test Failed " + returnCode;
			}
		}

		//View detailed report button
		private void ViewDetailed_Click(object sender, System.EventArgs e)
		{
			// Guard shared by all three report handlers: without a completed run there is no
			// report file to show or send.
			if(PlatformInfo.HasRun)
			{
				viewDetailedButton.BackColor = System.Drawing.Color.FromArgb(255, 68, 143, 248);
				viewDetailedButton.ForeColor = System.Drawing.Color.White;
				runTestButton.BackColor = System.Drawing.Color.FromArgb(255, 189, 197, 204);
				runTestButton.ForeColor = System.Drawing.Color.Black;
				reportSummaryButton.BackColor = System.Drawing.Color.FromArgb(255, 189, 197, 204);
				reportSummaryButton.ForeColor = System.Drawing.Color.Black;
				sendReportButton.BackColor = System.Drawing.Color.FromArgb(255, 189, 197, 204);
				sendReportButton.ForeColor = System.Drawing.Color.Black;
				
				complianceText.Visible = false;
				acceptButton.Visible = false;
				rejectButton.Visible = false;
				AcctInfoBox.Visible = false;
				complianceMessage.Text = "";
				// PlatformPath is joined without a separator, so it must end in a backslash. For
				// example "X\" gives "X\Logs\CustomerSupportUtility.html".
				webBrowser1.Navigate(PlatformInfo.PlatformPath+@"Logs\CustomerSupportUtility.html");
			}
			else
			{
				complianceMessage.Text = "Please Run Test";
			}
			
		}//eoevh

		//Send report button
		private void SendReport_Click(object sender, System.EventArgs e)
		{
			if(PlatformInfo.HasRun)
			{
				sendReportButton.BackColor = System.Drawing.Color.FromArgb(255, 68, 143, 248);
				sendReportButton.ForeColor = System.Drawing.Color.White;
				runTestButton.BackColor = System.Drawing.Color.FromArgb(255, 189, 197, 204);
				runTestButton.ForeColor = System.Drawing.Color.Black;
				viewDetailedButton.BackColor = System.Drawing.Color.FromArgb(255, 189, 197, 204);
				viewDetailedButton.ForeColor = System.Drawing.Color.Black;
				reportSummaryButton.BackColor = System.Drawing.Color.FromArgb(255, 189, 197, 204);
				reportSummaryButton.ForeColor = System.Drawing.Color.Black;
				// The compliance text has the same location and size as the browser (12,147 and
				// 685x237), so showing it covers the report view.
				complianceText.Visible = true;
				acceptButton.Visible = true;
				rejectButton.Visible = true;
				AcctInfoBox.Visible = true;
				complianceMessage.Text = "Please Enter Account Information";

			}
			else
			{
				complianceMessage.Text = "Please Run Test";
			}

		}//eoevh

		//Report summary button
		private void ReportSummary_Click(object sender, System.EventArgs e)
		{
			if(PlatformInfo.HasRun)
			{
				reportSummaryButton.BackColor = System.Drawing.Color.FromArgb(255, 68, 143, 248);
				reportSummaryButton.ForeColor = System.Drawing.Color.White;
				runTestButton.BackColor = System.Drawing.Color.FromArgb(255, 189, 197, 204);
				runTestButton.ForeColor = System.Drawing.Color.Black;
				viewDetailedButton.BackColor = System.Drawing.Color.FromArgb(255, 189, 197, 204);
				viewDetailedButton.ForeColor = System.Drawing.Color.Black;
				sendReportButton.BackColor = System.Drawing.Color.FromArgb(255, 189, 197, 204);
				sendReportButton.ForeColor = System.Drawing.Color.Black;
				
				complianceText.Visible = false;
				acceptButton.Visible = false;
				rejectButton.Visible = false;
				AcctInfoBox.Visible = false;
				complianceMessage.Text="";
				// Summary report, read from the same Logs folder as the detailed report, with the
				// same trailing-backslash requirement on PlatformPath.
				webBrowser1.Navigate(PlatformInfo.PlatformPath+@"Logs\SupportUtility.html");

			}
			else
			{
				complianceMessage.Text = "Please Run Test";
			}
			
	 	}//eoevh

		//Close utility button
		private void CloseUtility_Click(object sender, System.EventArgs e)
		{
			// Ends the whole application, not only this window, so an open Form2 closes too.
			Application.Exit();
		}

		private void Accept_Click(object sender, System.EventArgs e)
		{
			// Only an exactly empty string is refused; text made only of spaces still goes to
			// SendReport.
			if(AcctInfoBox.Text=="")
			{
				MessageBox.Show("Please Enter Account Info");
				return;
			}
			int returnCode = Reporting.SendReport(AcctInfoBox.Text);
			// Here a nonzero return code is read as sent, the opposite of the run test, where 0
			// means success.
			if(returnCode!=0)
			{
				complianceMessage.Text="Report Sent to Client Services at: "+DateTime.Now;
				
			}
			else
			{
				complianceMessage.Text="Report Failed at: "+DateTime.Now;
			}
			// The panel is hidden after either outcome, so a retry needs another press of Send
			// Report.
			complianceText.Visible = false;
			acceptButton.Visible = false;
			rejectButton.Visible = false;
			AcctInfoBox.Visible = false;
		}

		//Reject write report button
		private void Reject_Click(object sender, System.EventArgs e)
		{
			// Declining only hides the panel and stamps the time; nothing is sent and HasRun is
			// unchanged.
			complianceMessage.Text="Send report rejected at: "+DateTime.Now;
			complianceText.Visible = false;
			acceptButton.Visible = false;
			rejectButton.Visible = false;
			AcctInfoBox.Visible = false;
		}
		#endregion Button event handlers

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from a finalizer
			// pass.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.runTestButton = new System.Windows.Forms.Button();
			this.viewDetailedButton = new System.Windows.Forms.Button();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.sendReportButton = new System.Windows.Forms.Button();
			this.reportSummaryButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.header = new System.Windows.Forms.Label();
			this.complianceText = new System.Windows.Forms.TextBox();
			this.acceptButton = new System.Windows.Forms.Button();
			this.rejectButton = new System.Windows.Forms.Button();
			this.complianceMessage = new System.Windows.Forms.Label();
			this.AcctInfoBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// runTestButton
			// 
			this.runTestButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(68)), ((System.Byte)(143)), ((System.Byte)(248)));
			this.runTestButton.FlatAppearance.BorderSize = 0;
			this.runTestButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(214)), ((System.Byte)(219)));
			this.runTestButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.runTestButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.runTestButton.ForeColor = System.Drawing.Color.White;
			this.runTestButton.Location = new System.Drawing.Point(12, 56);
			this.runTestButton.Name = "runTestButton";
			this.runTestButton.Size = new System.Drawing.Size(131, 23);
			this.runTestButton.TabIndex = 0;
			this.runTestButton.Text = "Run Test";
			this.runTestButton.UseVisualStyleBackColor = false;
			this.runTestButton.Click += new System.EventHandler(this.RunTest_Click);
			// 
			// viewDetailedButton
			// 
			this.viewDetailedButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(197)), ((System.Byte)(204)));
			this.viewDetailedButton.FlatAppearance.BorderSize = 0;
			this.viewDetailedButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((System.Byte)(160)), ((System.Byte)(198)), ((System.Byte)(251)));
			this.viewDetailedButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(214)), ((System.Byte)(219)));
			this.viewDetailedButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.viewDetailedButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.viewDetailedButton.Location = new System.Drawing.Point(274, 56);
			this.viewDetailedButton.Name = "viewDetailedButton";
			this.viewDetailedButton.Size = new System.Drawing.Size(131, 23);
			this.viewDetailedButton.TabIndex = 1;
			this.viewDetailedButton.Text = "View Detailed Report";
			this.viewDetailedButton.UseVisualStyleBackColor = false;
			this.viewDetailedButton.Click += new System.EventHandler(this.ViewDetailed_Click);
			// 
			// webBrowser1
			// 
			this.webBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.webBrowser1.Location = new System.Drawing.Point(12, 147);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(685, 237);
			this.webBrowser1.TabIndex = 2;
			// 
			// sendReportButton
			// 
			this.sendReportButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(197)), ((System.Byte)(204)));
			this.sendReportButton.FlatAppearance.BorderSize = 0;
			this.sendReportButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((System.Byte)(160)), ((System.Byte)(198)), ((System.Byte)(251)));
			this.sendReportButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(214)), ((System.Byte)(219)));
			this.sendReportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.sendReportButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.sendReportButton.Location = new System.Drawing.Point(405, 56);
			this.sendReportButton.Name = "sendReportButton";
			this.sendReportButton.Size = new System.Drawing.Size(131, 23);
			this.sendReportButton.TabIndex = 3;
			this.sendReportButton.Text = "Send Report";
			this.sendReportButton.UseVisualStyleBackColor = false;
			this.sendReportButton.Click += new System.EventHandler(this.SendReport_Click);
			// 
			// reportSummaryButton
			// 
			this.reportSummaryButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(197)), ((System.Byte)(204)));
			this.reportSummaryButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.reportSummaryButton.FlatAppearance.BorderSize = 0;
			this.reportSummaryButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((System.Byte)(160)), ((System.Byte)(198)), ((System.Byte)(251)));
			this.reportSummaryButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(214)), ((System.Byte)(219)));
			this.reportSummaryButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.reportSummaryButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.reportSummaryButton.Location = new System.Drawing.Point(143, 56);
			this.reportSummaryButton.Name = "reportSummaryButton";
			this.reportSummaryButton.Size = new System.Drawing.Size(131, 23);
			this.reportSummaryButton.TabIndex = 4;
			this.reportSummaryButton.Text = "Report Summary";
			this.reportSummaryButton.UseVisualStyleBackColor = false;
			this.reportSummaryButton.Click += new System.EventHandler(this.ReportSummary_Click);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(197)), ((System.Byte)(204)));
			this.closeButton.FlatAppearance.BorderSize = 0;
			this.closeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((System.Byte)(160)), ((System.Byte)(198)), ((System.Byte)(251)));
			this.closeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(214)), ((System.Byte)(219)));
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.closeButton.Location = new System.Drawing.Point(567, 56);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(131, 23);
			this.closeButton.TabIndex = 5;
			this.closeButton.Text = "Close Utility";
			this.closeButton.UseVisualStyleBackColor = false;
			this.closeButton.Click += new System.EventHandler(this.CloseUtility_Click);
			// 
			// header
			// 
			this.header.Font = new System.Drawing.Font("Microsoft JhengHei UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.header.Location = new System.Drawing.Point(12, 9);
			this.header.Name = "header";
			this.header.Size = new System.Drawing.Size(685, 33);
			this.header.TabIndex = 6;
			this.header.Text = "Customer Support Utility";
			this.header.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// complianceText
			// 
			this.complianceText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.complianceText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.complianceText.Location = new System.Drawing.Point(12, 147);
			this.complianceText.Multiline = true;
			this.complianceText.Name = "complianceText";
			this.complianceText.Size = new System.Drawing.Size(685, 237);
			this.complianceText.TabIndex = 7;
			this.complianceText.Text = resources.GetString("complianceText.Text");
			this.complianceText.Visible = false;
			// 
			// acceptButton
			// 
			this.acceptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.acceptButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(197)), ((System.Byte)(204)));
			this.acceptButton.FlatAppearance.BorderSize = 0;
			this.acceptButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((System.Byte)(160)), ((System.Byte)(198)), ((System.Byte)(251)));
			this.acceptButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(214)), ((System.Byte)(219)));
			this.acceptButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.acceptButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.acceptButton.Location = new System.Drawing.Point(423, 407);
			this.acceptButton.Name = "acceptButton";
			this.acceptButton.Size = new System.Drawing.Size(137, 23);
			this.acceptButton.TabIndex = 8;
			this.acceptButton.Text = "I Accept";
			this.acceptButton.UseVisualStyleBackColor = false;
			this.acceptButton.Visible = false;
			this.acceptButton.Click += new System.EventHandler(this.Accept_Click);
			// 
			// rejectButton
			// 
			this.rejectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.rejectButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(95)), ((System.Byte)(45)));
			this.rejectButton.FlatAppearance.BorderSize = 0;
			this.rejectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rejectButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rejectButton.ForeColor = System.Drawing.Color.White;
			this.rejectButton.Location = new System.Drawing.Point(560, 407);
			this.rejectButton.Name = "rejectButton";
			this.rejectButton.Size = new System.Drawing.Size(137, 23);
			this.rejectButton.TabIndex = 9;
			this.rejectButton.Text = "I Reject";
			this.rejectButton.UseVisualStyleBackColor = false;
			this.rejectButton.Visible = false;
			this.rejectButton.Click += new System.EventHandler(this.Reject_Click);
			// 
			// complianceMessage
			// 
			this.complianceMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.complianceMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.complianceMessage.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(95)), ((System.Byte)(45)));
			this.complianceMessage.Location = new System.Drawing.Point(9, 406);
			this.complianceMessage.Name = "complianceMessage";
			this.complianceMessage.Size = new System.Drawing.Size(369, 23);
			this.complianceMessage.TabIndex = 10;
			this.complianceMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AcctInfoBox
			// 
			this.AcctInfoBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.AcctInfoBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.AcctInfoBox.Location = new System.Drawing.Point(280, 410);
			this.AcctInfoBox.Name = "AcctInfoBox";
			this.AcctInfoBox.Size = new System.Drawing.Size(137, 20);
			this.AcctInfoBox.TabIndex = 11;
			this.AcctInfoBox.Visible = false;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(710, 451);
			this.Controls.Add(this.AcctInfoBox);
			this.Controls.Add(this.complianceMessage);
			this.Controls.Add(this.rejectButton);
			this.Controls.Add(this.acceptButton);
			this.Controls.Add(this.complianceText);
			this.Controls.Add(this.header);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.reportSummaryButton);
			this.Controls.Add(this.sendReportButton);
			this.Controls.Add(this.webBrowser1);
			this.Controls.Add(this.viewDetailedButton);
			this.Controls.Add(this.runTestButton);
			this.Name = "Form1";
			this.Text = "Customer Support Utility";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
