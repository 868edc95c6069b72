/*
 * Shows an about dialog filled from a Product and serial key that the caller assigns through the
 * properties before the form is shown. The Load handler copies Product fields into the labels, so
 * a null Product at that point throws. The more-info button opens Product.pd_about_url through
 * Process.Start, and OK closes the dialog. GetVersionString, GetCopyright and GetCompany read
 * metadata of the executing assembly instead.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using LocalizedStrings;
using PSTMerge;

namespace AboutForms
{
	internal class AboutForm : Form
	{
		public string SerialKey
		{
			get
			{
				return this.serialKey;
			}
			set
			{
				this.serialKey = value;
			}
		}

		public Product Product
		{
			get
			{
				return this.product;
			}
			set
			{
				this.product = value;
			}
		}

		public Lisense License
		{
			get
			{
				return this.license;
			}
			set
			{
				this.license = value;
			}
		}

		public AboutForm()
		{
			this.InitializeComponent();
		}

		public string GetVersionString()
		{
			// Version.ToString gives all four parts, for example 1.2.0.0.
			return Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		public string GetCopyright()
		{
			object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			string result;
			// With no AssemblyCopyrightAttribute on the assembly an empty string is returned, not
			// null; otherwise the first attribute found is used.
			if (customAttributes.Length == 0)
			{
				result = "";
			}
			else
			{
				result = ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
			}
			return result;
		}

		public string GetCompany()
		{
			object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
			string result;
			if (customAttributes.Length == 0)
			{
				result = "";
			}
			else
			{
				result = ((AssemblyCompanyAttribute)customAttributes[0]).Company;
			}
			return result;
		}

		private void AboutForm_Load(object sender, EventArgs e)
		{
			this.Text = string.Format(StringLookup.UnA6sZ8Wp5(0), this.Product.pd_title);
			this.versionLabel.Text = string.Format(StringLookup.UnA6sZ8Wp5(22), this.Product.pd_version);
			this.productNameLabel.Text = this.Product.pd_title;
			this.copyrightLabel.Text = StringLookup.UnA6sZ8Wp5(50) + DateTime.Now.Year.ToString() + StringLookup.UnA6sZ8Wp5(78) + this.Product.copyright;
			this.companyNameLabel.Text = this.Product.company;
			this.serialKeyLabel.Text = string.Format(StringLookup.UnA6sZ8Wp5(128), this.SerialKey);
			this.supportLabel.Text = this.Product.pd_support;
			this.buyUrlLabel.Text = this.Product.pd_buyurl;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void moreInfoButton_Click(object sender, EventArgs e)
		{
			// Process.Start hands the string to the shell, so a URL opens in the default browser.
			Process.Start(this.Product.pd_about_url);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the controls and hooks Load and both button clicks; the value labels get
		/// placeholder text here that AboutForm_Load overwrites.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AboutForm));
			this.productCaptionLabel = new Label();
			this.versionCaptionLabel = new Label();
			this.companyCaptionLabel = new Label();
			this.descriptionTextBox = new TextBox();
			this.okButton = new Button();
			this.logoPictureBox = new PictureBox();
			this.licenseCaptionLabel = new Label();
			this.productNameLabel = new Label();
			this.versionLabel = new Label();
			this.copyrightLabel = new Label();
			this.companyNameLabel = new Label();
			this.serialKeyLabel = new Label();
			this.supportCaptionLabel = new Label();
			this.supportLabel = new Label();
			this.buyUrlLabel = new Label();
			this.buyCaptionLabel = new Label();
			this.moreInfoButton = new Button();
			((ISupportInitialize)this.logoPictureBox).BeginInit();
			base.SuspendLayout();
			this.productCaptionLabel.AutoSize = true;
			this.productCaptionLabel.Location = new Point(10, 20);
			this.productCaptionLabel.Margin = new Padding(6, 0, 2, 0);
			this.productCaptionLabel.MaximumSize = new Size(0, 17);
			this.productCaptionLabel.Name = StringLookup.UnA6sZ8Wp5(154);
			this.productCaptionLabel.Size = new Size(84, 13);
			this.productCaptionLabel.TabIndex = 19;
			this.productCaptionLabel.Text = StringLookup.UnA6sZ8Wp5(190);
			this.productCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.versionCaptionLabel.AutoSize = true;
			this.versionCaptionLabel.Location = new Point(10, 43);
			this.versionCaptionLabel.Margin = new Padding(6, 0, 2, 0);
			this.versionCaptionLabel.MaximumSize = new Size(0, 17);
			this.versionCaptionLabel.Name = StringLookup.UnA6sZ8Wp5(224);
			this.versionCaptionLabel.Size = new Size(49, 13);
			this.versionCaptionLabel.TabIndex = 0;
			this.versionCaptionLabel.Text = StringLookup.UnA6sZ8Wp5(252);
			this.versionCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.companyCaptionLabel.AutoSize = true;
			this.companyCaptionLabel.Location = new Point(10, 69);
			this.companyCaptionLabel.Margin = new Padding(6, 0, 2, 0);
			this.companyCaptionLabel.MaximumSize = new Size(0, 17);
			this.companyCaptionLabel.Name = StringLookup.UnA6sZ8Wp5(276);
			this.companyCaptionLabel.Size = new Size(92, 13);
			this.companyCaptionLabel.TabIndex = 22;
			this.companyCaptionLabel.Text = StringLookup.UnA6sZ8Wp5(312);
			this.companyCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.descriptionTextBox.Font = new Font(StringLookup.UnA6sZ8Wp5(346), 14.25f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.descriptionTextBox.Location = new Point(2, 188);
			this.descriptionTextBox.Margin = new Padding(6, 4, 2, 4);
			this.descriptionTextBox.Multiline = true;
			this.descriptionTextBox.Name = StringLookup.UnA6sZ8Wp5(382);
			this.descriptionTextBox.ReadOnly = true;
			this.descriptionTextBox.ScrollBars = ScrollBars.Both;
			this.descriptionTextBox.Size = new Size(450, 120);
			this.descriptionTextBox.TabIndex = 23;
			this.descriptionTextBox.TabStop = false;
			this.descriptionTextBox.Text = componentResourceManager.GetString(StringLookup.UnA6sZ8Wp5(422));
			this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.okButton.DialogResult = DialogResult.Cancel;
			this.okButton.Location = new Point(378, 325);
			this.okButton.Margin = new Padding(2, 4, 2, 4);
			this.okButton.Name = StringLookup.UnA6sZ8Wp5(472);
			this.okButton.Size = new Size(74, 22);
			this.okButton.TabIndex = 24;
			this.okButton.Text = StringLookup.UnA6sZ8Wp5(492);
			this.okButton.Click += this.okButton_Click;
			this.logoPictureBox.BackColor = Color.Black;
			this.logoPictureBox.Image = (Image)componentResourceManager.GetObject(StringLookup.UnA6sZ8Wp5(502));
			this.logoPictureBox.Location = new Point(335, 0);
			this.logoPictureBox.Margin = new Padding(2, 4, 2, 4);
			this.logoPictureBox.Name = StringLookup.UnA6sZ8Wp5(546);
			this.logoPictureBox.Size = new Size(131, 66);
			this.logoPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			this.logoPictureBox.TabIndex = 12;
			this.logoPictureBox.TabStop = false;
			this.licenseCaptionLabel.AutoSize = true;
			this.licenseCaptionLabel.Font = new Font(StringLookup.UnA6sZ8Wp5(578), 12.25f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			this.licenseCaptionLabel.ForeColor = Color.FromArgb(0, 192, 0);
			this.licenseCaptionLabel.Location = new Point(4, 152);
			this.licenseCaptionLabel.Margin = new Padding(2, 0, 2, 0);
			this.licenseCaptionLabel.Name = StringLookup.UnA6sZ8Wp5(622);
			this.licenseCaptionLabel.Size = new Size(158, 16);
			this.licenseCaptionLabel.TabIndex = 25;
			this.licenseCaptionLabel.Text = StringLookup.UnA6sZ8Wp5(638);
			this.productNameLabel.AutoSize = true;
			this.productNameLabel.Location = new Point(114, 22);
			this.productNameLabel.Margin = new Padding(2, 0, 2, 0);
			this.productNameLabel.Name = StringLookup.UnA6sZ8Wp5(686);
			this.productNameLabel.Size = new Size(19, 13);
			this.productNameLabel.TabIndex = 27;
			this.productNameLabel.Text = StringLookup.UnA6sZ8Wp5(702);
			this.productNameLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.versionLabel.AutoSize = true;
			this.versionLabel.Location = new Point(114, 43);
			this.versionLabel.Margin = new Padding(2, 0, 2, 0);
			this.versionLabel.Name = StringLookup.UnA6sZ8Wp5(712);
			this.versionLabel.Size = new Size(27, 13);
			this.versionLabel.TabIndex = 28;
			this.versionLabel.Text = StringLookup.UnA6sZ8Wp5(728);
			this.versionLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.copyrightLabel.AutoSize = true;
			this.copyrightLabel.Location = new Point(4, 311);
			this.copyrightLabel.Margin = new Padding(2, 0, 2, 0);
			this.copyrightLabel.Name = StringLookup.UnA6sZ8Wp5(742);
			this.copyrightLabel.Size = new Size(23, 13);
			this.copyrightLabel.TabIndex = 29;
			this.copyrightLabel.Text = StringLookup.UnA6sZ8Wp5(758);
			this.copyrightLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.companyNameLabel.AutoSize = true;
			this.companyNameLabel.Location = new Point(114, 71);
			this.companyNameLabel.Margin = new Padding(2, 0, 2, 0);
			this.companyNameLabel.Name = StringLookup.UnA6sZ8Wp5(770);
			this.companyNameLabel.Size = new Size(85, 13);
			this.companyNameLabel.TabIndex = 30;
			this.companyNameLabel.Text = StringLookup.UnA6sZ8Wp5(786);
			this.companyNameLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.serialKeyLabel.AutoSize = true;
			this.serialKeyLabel.Font = new Font(StringLookup.UnA6sZ8Wp5(578), 8.25f);
			this.serialKeyLabel.ForeColor = Color.Blue;
			this.serialKeyLabel.Location = new Point(164, 155);
			this.serialKeyLabel.Margin = new Padding(2, 0, 2, 0);
			this.serialKeyLabel.Name = StringLookup.UnA6sZ8Wp5(820);
			this.serialKeyLabel.Size = new Size(19, 13);
			this.serialKeyLabel.TabIndex = 31;
			this.serialKeyLabel.Text = StringLookup.UnA6sZ8Wp5(758);
			this.supportCaptionLabel.AutoSize = true;
			this.supportCaptionLabel.Location = new Point(10, 95);
			this.supportCaptionLabel.Margin = new Padding(2, 0, 2, 0);
			this.supportCaptionLabel.Name = StringLookup.UnA6sZ8Wp5(836);
			this.supportCaptionLabel.Size = new Size(56, 13);
			this.supportCaptionLabel.TabIndex = 32;
			this.supportCaptionLabel.Text = StringLookup.UnA6sZ8Wp5(854);
			this.supportLabel.AutoSize = true;
			this.supportLabel.Location = new Point(114, 95);
			this.supportLabel.Margin = new Padding(2, 0, 2, 0);
			this.supportLabel.Name = StringLookup.UnA6sZ8Wp5(880);
			this.supportLabel.Size = new Size(146, 13);
			this.supportLabel.TabIndex = 33;
			this.supportLabel.Text = StringLookup.UnA6sZ8Wp5(898);
			this.supportLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.buyUrlLabel.AutoSize = true;
			this.buyUrlLabel.Location = new Point(114, 121);
			this.buyUrlLabel.Margin = new Padding(2, 0, 2, 0);
			this.buyUrlLabel.Name = StringLookup.UnA6sZ8Wp5(954);
			this.buyUrlLabel.Size = new Size(159, 13);
			this.buyUrlLabel.TabIndex = 35;
			this.buyUrlLabel.Text = StringLookup.UnA6sZ8Wp5(972);
			this.buyUrlLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.buyCaptionLabel.AutoSize = true;
			this.buyCaptionLabel.Location = new Point(10, 121);
			this.buyCaptionLabel.Margin = new Padding(2, 0, 2, 0);
			this.buyCaptionLabel.Name = StringLookup.UnA6sZ8Wp5(1036);
			this.buyCaptionLabel.Size = new Size(50, 13);
			this.buyCaptionLabel.TabIndex = 34;
			this.buyCaptionLabel.Text = StringLookup.UnA6sZ8Wp5(1054);
			this.moreInfoButton.Location = new Point(335, 73);
			this.moreInfoButton.Name = StringLookup.UnA6sZ8Wp5(1076);
			this.moreInfoButton.Size = new Size(118, 23);
			this.moreInfoButton.TabIndex = 36;
			this.moreInfoButton.Text = StringLookup.UnA6sZ8Wp5(1094);
			this.moreInfoButton.UseVisualStyleBackColor = true;
			this.moreInfoButton.Click += this.moreInfoButton_Click;
			this.AcceptButton = this.okButton;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(464, 360);
			base.Controls.Add(this.moreInfoButton);
			base.Controls.Add(this.buyUrlLabel);
			base.Controls.Add(this.buyCaptionLabel);
			base.Controls.Add(this.supportLabel);
			base.Controls.Add(this.supportCaptionLabel);
			base.Controls.Add(this.serialKeyLabel);
			base.Controls.Add(this.companyNameLabel);
			base.Controls.Add(this.copyrightLabel);
			base.Controls.Add(this.versionLabel);
			base.Controls.Add(this.productNameLabel);
			base.Controls.Add(this.licenseCaptionLabel);
			base.Controls.Add(this.okButton);
			base.Controls.Add(this.descriptionTextBox);
			base.Controls.Add(this.companyCaptionLabel);
			base.Controls.Add(this.versionCaptionLabel);
			base.Controls.Add(this.productCaptionLabel);
			base.Controls.Add(this.logoPictureBox);
			this.Font = new Font(StringLookup.UnA6sZ8Wp5(1114), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)componentResourceManager.GetObject(StringLookup.UnA6sZ8Wp5(1158));
			base.Margin = new Padding(2, 4, 2, 4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringLookup.UnA6sZ8Wp5(1182);
			base.Padding = new Padding(8, 9, 8, 9);
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = StringLookup.UnA6sZ8Wp5(1182);
			base.Load += this.AboutForm_Load;
			((ISupportInitialize)this.logoPictureBox).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private IContainer components;

		private Label productCaptionLabel;

		private Label versionCaptionLabel;

		private Label companyCaptionLabel;

		private TextBox descriptionTextBox;

		private Button okButton;

		private PictureBox logoPictureBox;

		private Label licenseCaptionLabel;

		private Label productNameLabel;

		private Label versionLabel;

		private Label copyrightLabel;

		private Label companyNameLabel;

		private Label serialKeyLabel;

		private Label supportCaptionLabel;

		private Label supportLabel;

		private Label buyUrlLabel;

		private Label buyCaptionLabel;

		private Button moreInfoButton;

		private string serialKey;

		private Product product;

		private Lisense license;
	}
}
