/*
 * Shows one page of event-log records from a database in a grid. Buttons and View menu items page
 * through the records, header clicks re-sort them, and menus open the detail, delete, go-to,
 * preferences and about dialogs. The constructor sets the working directory from the registry,
 * connects the shared ErrorLogReader and loads optional literals.xml text overrides and severity
 * names, then initGrid counts the rows and calls setTable for the first page. setTable pages from
 * firstRecord with nested TOP queries or, when selectedItemErrID is set, centres the page on that
 * record's position; parseSeverity and readMessages then turn each raw row into readable text
 * using message XML files cached from the properties folder. The handlers share numRecords,
 * firstRecord, total, sortBy, sortOrd and selectedItemErrID, and the paging handlers call setCount
 * before moving firstRecord so clamping uses a fresh total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Intermec.Log;
using Intermec.Log.SmartSystem;
using Microsoft.Win32;

namespace Intermec.Application.SmartSystems.EventViewer {
    public class frmMain : Form {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The Edit, View and Help menus. The View items start disabled and are enabled together
        /// with the matching buttons, and each View paging item only calls the button handler of
        /// the same name.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firstToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lastToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// The paging buttons start disabled and initGrid and setTable enable them once a page is
        /// loaded. btnRefresh is enabled by default and again in initGrid.
        /// </summary>
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.Button btnRefresh;
        /// <summary>
        /// Shows the range text that setMessageNumbers builds from strCount.
        /// </summary>
        private System.Windows.Forms.Label lblMessages;
        /// <summary>
        /// Read-only, single-row-select grid bound to table by setTable; its height sets
        /// numRecords, the page size.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;

        /// <summary>
        /// The properties and delete dialogs receive this same reader. Every query here is a Query
        /// call followed by ReadCount or ReadTable.
        /// </summary>
        protected ErrorLogReader dbReader;

        // Literals
        string strCount = "%o0 - %o1 of %o2 messages";
        /// <summary>
        /// Shown when the preferences dialog closes with Abort; the PrefError literal replaces it.
        /// </summary>
        string prefError = "ERROR: unable to connect to message service";
        
        /// <summary>
        /// aSeverity entries that parseSeverity matches by name against itcSeverity. The first
        /// match wins, so entries read from literals.xml come before any defaults added after a
        /// failed read.
        /// </summary>
        ArrayList arSeverity = new ArrayList(); // For literal overrides
        /// <summary>
        /// Cache of aProperties entries, one per message file name, filled by exists so each
        /// properties file is read from disk once for this form.
        /// </summary>
        ArrayList arProperties = new ArrayList();

        // Data Table used for display items
        DataTable table;

        // Control variables
        String literals = null;
        /// <summary>
        /// Database column put directly into every ORDER BY; the header-click handler switches it
        /// among four column names, starting with the error date.
        /// </summary>
        String sortBy = "itcErrorDate";
        /// <summary>
        /// Sort direction state. Its theOrder text follows sortBy in each ORDER BY, and it is
        /// stepped with ++ by setTable's paging queries and wherever a selection is taken on or
        /// dropped.
        /// </summary>
        sortOrder sortOrd = new sortOrder();
        /// <summary>
        /// Device UID passed to the constructor. When it is non-null every count and page query
        /// adds a WHERE on itcDeviceUID; when it is null all devices are shown.
        /// </summary>
        String afilter = null;
        /// <summary>
        /// 1-based position, as text, of the selected record in the current order, set by setTable
        /// from the position query.
        /// </summary>
        String curRow = "0";
        /// <summary>
        /// numRecords is the page size and firstRecord the 1-based number of the first shown record
        /// (0 before the first load and after a delete empties the log). total is the count from
        /// setCount, and oldColumnIndex is the last header clicked, -1 before any click.
        /// </summary>
        int numRecords, firstRecord, total, oldColumnIndex = -1, selectedColIndex = 8;
        /// <summary>
        /// When set, setTable centres the page on this error ID instead of paging from firstRecord;
        /// the paging handlers clear it.
        /// </summary>
        string selectedItemErrID = null;
        /// <summary>
        /// True once the first page query returned a result set, which is when the columns renamed
        /// by the ColName_ literals exist.
        /// </summary>
        bool gridResult;
        int selectedRowIndex = 0;       // Index used for when re-sorting columns or refreshing on maximize
    
        public frmMain(String filter) {
            // The registry supplies the install path, and the working directory is moved under it
            // so the relative literals.xml and properties paths used later resolve there.
            string fullDir = string.Empty;
            string key = @"SOFTWARE\Intermec\SmartSystem";
            RegistryKey Hklm = Registry.LocalMachine;
            
            try {
                RegistryKey ss = Hklm.OpenSubKey(key);
                fullDir = (String)ss.GetValue("SmartSystemPath");
                Environment.CurrentDirectory = fullDir + "Ss_Lib\\Tools\\Event Viewer";
            }
            catch {
                // Development environment
            }
            
            // afilter has to be set before initGrid, because its first count and page queries read
            // it.
            afilter = filter;
            dbReader = new ErrorLogReader();
            table = new DataTable();

            if (dbReader != null) {
                // Reads the SQL instance name from the same registry key and opens a
                // Windows-authenticated connection to the IDRS database. The reader has to be
                // connected before initGrid queries it.
                RegistryKey ss = Hklm.OpenSubKey(key);
                string sqlinstance = (String)ss.GetValue("SQLInstance");
                dbReader.Connect("Server=" +  sqlinstance + ";Database=IDRS;Integrated Security=SSPI;" );
            }

            // The controls have to exist before the literals set their texts and before initGrid
            // sizes the page from the grid height.
            InitializeComponent();

            // Load in literals
            if (File.Exists("literals.xml")) {
                // loadString reads the file and parses it once, so malformed XML throws here;
                // loadSeverity then adds the Severity entries. The defaults are loaded only when
                // the file is missing or one of these calls throws.
                try {
                    loadString();
                    loadSeverity();
                }
                catch {
                    MessageBox.Show("XML LITERAL ERROR");
                    literals = null;
                    loadSeverityDefaults(); // Load the defaults instead
                }
            }
            else {
                loadSeverityDefaults(); // Load the defaults instead
            }
            // This must run before loadLiterals, because the ColName_* entries only apply once
            // gridResult is true and the columns exist. Mono binds the grid again when its window is
            // made, which would undo the column settings, so the window is made first.
            IntPtr gridWindow = dataGridView.Handle;
            initGrid();

            // Load the literals
            if (literals != null) {
                // Runs after initGrid so the ColName_ entries find the bound columns, and before
                // the title line below so the device UID is appended to the translated title.
                loadLiterals();
            }

            // Set the title bar to include the unique ID
            if (filter != null) {
                this.Text = this.Text + " " + filter;
            }

            // Fills the range label after initGrid has set firstRecord, numRecords and total,
            // using a strCount the literals may have replaced.
            setMessageNumbers();
            // Header clicks re-sort in the database, not in the grid. The MaximumSizeChanged hook
            // reuses the resize handler, which InitializeComponent already wires to Resize.
            dataGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView_ColHdrMouseClick);
            this.MaximumSizeChanged += new EventHandler(frmMain_ResizeEnd);
        } // end frmMain

        /*---------------------+
        | provide clean up     |
        +---------------------*/
        protected override void Dispose(bool disposing) {
            // Designer-style disposal of the component container, followed by the base form's
            // disposal.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /*---------------------+
        | build the form       |
        +---------------------*/
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firstToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lastToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnLast = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblMessages = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.editToolStripMenuItem,
                this.viewToolStripMenuItem,
                this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(646, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.deleteToolStripMenuItem,
                this.preferencesToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.deleteToolStripMenuItem.Text = "&Delete...";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.preferencesToolStripMenuItem.Text = "&Preferences...";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.firstToolStripMenuItem,
                this.nextToolStripMenuItem,
                this.previousToolStripMenuItem,
                this.lastToolStripMenuItem,
                this.goToToolStripMenuItem,
                this.refreshToolStripMenuItem,
                this.toolStripSeparator1,
                this.propertiesToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // firstToolStripMenuItem
            // 
            this.firstToolStripMenuItem.Enabled = false;
            this.firstToolStripMenuItem.Name = "firstToolStripMenuItem";
            this.firstToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.firstToolStripMenuItem.Text = "&First";
            this.firstToolStripMenuItem.Click += new System.EventHandler(this.firstToolStripMenuItem_Click);
            // 
            // nextToolStripMenuItem
            // 
            this.nextToolStripMenuItem.Enabled = false;
            this.nextToolStripMenuItem.Name = "nextToolStripMenuItem";
            this.nextToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.nextToolStripMenuItem.Text = "&Next";
            this.nextToolStripMenuItem.Click += new System.EventHandler(this.nextToolStripMenuItem_Click);
            // 
            // previousToolStripMenuItem
            // 
            this.previousToolStripMenuItem.Enabled = false;
            this.previousToolStripMenuItem.Name = "previousToolStripMenuItem";
            this.previousToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.previousToolStripMenuItem.Text = "Pre&vious";
            this.previousToolStripMenuItem.Click += new System.EventHandler(this.previousToolStripMenuItem_Click);
            // 
            // lastToolStripMenuItem
            // 
            this.lastToolStripMenuItem.Enabled = false;
            this.lastToolStripMenuItem.Name = "lastToolStripMenuItem";
            this.lastToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.lastToolStripMenuItem.Text = "&Last";
            this.lastToolStripMenuItem.Click += new System.EventHandler(this.lastToolStripMenuItem_Click);
            // 
            // goToToolStripMenuItem
            // 
            this.goToToolStripMenuItem.Enabled = false;
            this.goToToolStripMenuItem.Name = "goToToolStripMenuItem";
            this.goToToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.goToToolStripMenuItem.Text = "&Go To...";
            this.goToToolStripMenuItem.Click += new System.EventHandler(this.goToToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Enabled = false;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.refreshToolStripMenuItem.Text = "&Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(139, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Enabled = false;
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.ShowShortcutKeys = false;
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.propertiesToolStripMenuItem.Text = "&Properties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.contentsToolStripMenuItem,
                this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.contentsToolStripMenuItem.Text = "&Contents";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFirst.Enabled = false;
            this.btnFirst.Location = new System.Drawing.Point(12, 471);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(75, 23);
            this.btnFirst.TabIndex = 2;
            this.btnFirst.Text = "&First";
            this.btnFirst.UseVisualStyleBackColor = true;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.Enabled = false;
            this.btnNext.Location = new System.Drawing.Point(174, 471);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "&Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevious.Enabled = false;
            this.btnPrevious.Location = new System.Drawing.Point(93, 471);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(75, 23);
            this.btnPrevious.TabIndex = 3;
            this.btnPrevious.Text = "&Previous";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnLast
            // 
            this.btnLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLast.Enabled = false;
            this.btnLast.Location = new System.Drawing.Point(255, 471);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(75, 23);
            this.btnLast.TabIndex = 5;
            this.btnLast.Text = "&Last";
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Location = new System.Drawing.Point(336, 471);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 6;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblMessages
            // 
            this.lblMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessages.Location = new System.Drawing.Point(417, 476);
            this.lblMessages.Name = "lblMessages";
            this.lblMessages.Size = new System.Drawing.Size(217, 16);
            this.lblMessages.TabIndex = 7;
            this.lblMessages.Text = "%o0 - %o1 of %o2 messages";
            this.lblMessages.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = defaultCellStyle;
            this.dataGridView.Location = new System.Drawing.Point(12, 24);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            rowHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(622, 441);
            this.dataGridView.TabIndex = 1;
            this.dataGridView.TabStop = false;
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 501);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.lblMessages);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(600, 150);
            this.Name = "frmMain";
            this.Text = "SmartSystems Event Viewer";
            this.Resize += new System.EventHandler(this.frmMain_ResizeEnd);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        } // end InitializeComponent

        /*---------------------+
        | grab the literals    |
        +---------------------*/
        private void loadString() {
            // Reads literals.xml whole into literals. The text is parsed again later by
            // loadSeverity and loadLiterals and is passed to each dialog.
            StreamReader sr = new StreamReader("literals.xml");
            literals = sr.ReadToEnd();
            sr.Close();

            // Reads through every node without acting on any of them, only so that malformed XML
            // throws an XmlException here, inside the constructor's try.
            StringReader tr = new StringReader(literals);
            XmlTextReader xmlReader = new XmlTextReader(tr);
            // With no resolver, external DTDs and entities are not fetched; the other readers in
            // this form are set up the same way.
            xmlReader.XmlResolver = null;
            while (xmlReader.Read()) {
            }
        } // end loadString

        /*---------------------+
        | grab the defaults    |
        +---------------------*/
        private void loadSeverityDefaults() {
            // Severity codes 1 to 4 map to Error, Warning, Information and Debug. The names are
            // strings because parseSeverity compares them with itcSeverity.ToString().
            aSeverity sever;
            sever.name = "1";
            sever.literal = "Error";
            aSeverity sever2;
            sever2.name = "2";
            sever2.literal = "Warning";
            aSeverity sever3;
            sever3.name = "3";
            sever3.literal = "Information";
            aSeverity sever4;
            sever4.name = "4";
            sever4.literal = "Debug";

            arSeverity.Add(sever);
            arSeverity.Add(sever2);
            arSeverity.Add(sever3);
            arSeverity.Add(sever4);
        } // end loadSeverityDefaults

        /*---------------------+
        | init the display grid|
        +---------------------*/
        private void initGrid() {
            bool res;
            int hscrollbarheight = SystemInformation.HorizontalScrollBarHeight;
            // One row fewer than fit above the horizontal scroll bar. For example, a 441-pixel
            // grid, a 17-pixel scroll bar and 22-pixel rows give (441 - 17 - 2) / 22 - 1 = 19 - 1
            // = 18 records.
            numRecords = (dataGridView.Height - hscrollbarheight -2) / dataGridView.RowTemplate.Height - 1;
            // total has to be known before setTable, because its button logic compares firstRecord
            // with it. firstRecord is still 0 at this point, so the inner TOP is 0 + numRecords -
            // 0, which is the same first page that firstRecord 1 gives.
            setCount();
            res = setTable();
            btnRefresh.Enabled = true;
            refreshToolStripMenuItem.Enabled = true;

            if (total > 0) {
                if (res == true) {
                    // grid has the result set, went through the first query
                    gridResult = true;
                    btnNext.Enabled = true;
                    btnLast.Enabled = true;
                    lastToolStripMenuItem.Enabled = true;
                    nextToolStripMenuItem.Enabled = true;
                    goToToolStripMenuItem.Enabled = true;
                    propertiesToolStripMenuItem.Enabled = true;
                }
            }

            // When everything fits, the page shrinks to total so the label and the paging
            // arithmetic count real rows. For example, total 10 with room for 18 gives numRecords
            // 10, with Next and Last disabled.
            if (numRecords >= total) {
                numRecords = total;
                nextToolStripMenuItem.Enabled = false;
                btnNext.Enabled = false;
                lastToolStripMenuItem.Enabled = false;
                btnLast.Enabled = false;
            }

            // firstRecord stays 0 for an empty log; setMessageNumbers then shows 0 - 0 of 0.
            if (total > 0) {
                firstRecord = 1;
            }
        } // end initGrid

        /*---------------------+
        | load in the literals |
        +---------------------*/
        private void loadLiterals() {
            // Scans for the frmMain element and passes each element inside it to processNode,
            // stopping at its end tag. Elements outside frmMain are ignored here.
            StringReader textReader = new StringReader(literals);
            XmlTextReader xmlReader = new XmlTextReader(textReader);
            xmlReader.XmlResolver = null;

            while (xmlReader.Read()) {
                // start at frmMain
                if (xmlReader.NodeType == XmlNodeType.Element
                    && xmlReader.Name == "frmMain") {
                   
                    while (xmlReader.Read()) {
                        switch (xmlReader.NodeType) {
                            case XmlNodeType.Element:
                                // process the literal
                                processNode(xmlReader);
                                break;

                            case XmlNodeType.EndElement:
                                // reached the end of the elements to process
                                if (xmlReader.Name == "frmMain") return;
                                break;
                        }
                    }
                }
            }
        } // end loadLiterals

        /*---------------------+
        | load the severities  |
        +---------------------*/
        private void loadSeverity() {
            // Scans for the Severity element. Each child element adds an aSeverity whose name is
            // its value attribute and whose literal is its text, so value="1" with text Error maps
            // code 1 to Error. The method returns at the Severity end tag.
            StringReader textReader = new StringReader(literals);
            XmlTextReader xmlReader = new XmlTextReader(textReader);
            xmlReader.XmlResolver = null;

            while (xmlReader.Read()) {
                // start at Severities
                if (xmlReader.NodeType == XmlNodeType.Element
                    && xmlReader.Name == "Severity") {
                    while (xmlReader.Read()) {
                        switch (xmlReader.NodeType) {
                            case XmlNodeType.Element:
                                // process the severity
                                xmlReader.MoveToContent();
                                // This leaves the reader on the attribute. ReadElementString below
                                // moves back to the owning element before reading its text.
                                xmlReader.MoveToAttribute("value");
                                aSeverity severity;
                                severity.name = xmlReader.Value;
                                severity.literal = xmlReader.ReadElementString();
                                arSeverity.Add(severity); // value save the data
                                break;

                            case XmlNodeType.EndElement:
                                // reached the end of the elements to process
                                if (xmlReader.Name == "Severity") return;
                                break;
                        }
                    }
                }
            }
        } // end loadSeverity

        /*------------------------+
        | process the literals    |
        +------------------------*/
        private void processNode(XmlTextReader xmlReader) {
            // Each recognised element name sets one control text or message string from the
            // element text, and ReadElementString also moves the reader past the element.
            // Unrecognised names leave the reader where it is for loadLiterals to continue.
            switch (xmlReader.Name) {
                // Buttons
                case "ButtonText_First":
                    btnFirst.Text = xmlReader.ReadElementString();
                    break;

                case "ButtonText_Next":
                    btnNext.Text = xmlReader.ReadElementString();
                    break;

                case "ButtonText_Previous":
                    btnPrevious.Text = xmlReader.ReadElementString();
                    break;

                case "ButtonText_Last":
                    btnLast.Text = xmlReader.ReadElementString();
                    break;

                case "ButtonText_Refresh":
                    btnRefresh.Text = xmlReader.ReadElementString();
                    break;

                // Label Text
                case "LabelText_Messages":
                    // Replaces the range template. The replacement has to keep the %o0, %o1 and
                    // %o2 markers that setMessageNumbers fills.
                    strCount = xmlReader.ReadElementString();
                    break;

                // Column name literals
                case "ColName_Time":
                    // These column names are the ones setTable adds to the table, so they exist
                    // only after a successful first query. setTable carries the header text set
                    // here across each rebinding.
                    if (gridResult == true) {
                        dataGridView.Columns["Date"].HeaderText = xmlReader.ReadElementString();
                    }
                    break;

                case "ColName_Severity":
                    if (gridResult == true) {
                        dataGridView.Columns["Type"].HeaderText = xmlReader.ReadElementString();
                    }
                    break;

                case "ColName_MsgTxt":
                    if (gridResult == true) {
                        dataGridView.Columns["Message Text"].HeaderText = xmlReader.ReadElementString();
                    }
                    break;

                case "ColName_SubSystem":
                    if (gridResult == true) {
                        dataGridView.Columns["Source"].HeaderText = xmlReader.ReadElementString();
                    }
                    break;

                // Menu
                case "Menu_Edit":
                    editToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "Menu_View":
                    viewToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "Menu_Help":
                    helpToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "MenuItem_Previous":
                    previousToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "MenuItem_Next":
                    nextToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "MenuItem_Last":
                    lastToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "MenuItem_First":
                    firstToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "MenuItem_Properties":
                    propertiesToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "MenuItem_GoTo":
                    goToToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "MenuItem_Refresh":
                    refreshToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "MenuItem_Delete":
                    deleteToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "MenuItem_Preferences":
                    preferencesToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "MenuItem_Contents":
                    contentsToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                case "MenuItem_About":
                    aboutToolStripMenuItem.Text = xmlReader.ReadElementString();
                    break;

                // Title
                case "Title":
                    // Set before the constructor appends the device UID.
                    this.Text = xmlReader.ReadElementString();
                    break;
                
                // Messages
                case "PrefError":
                    prefError = xmlReader.ReadElementString();
                    break;
            }
        } // end processNode

        /*--------------------+
        | parseSeverity       |
        +--------------------*/
        private void parseSeverity() {
            // Each row first gets Unknown: plus its code, then the first arSeverity entry whose
            // name equals the code text replaces it. With the defaults, code 2 shows Warning and
            // code 7 shows Unknown: 7.
            for (int i = 0; i < table.Rows.Count; ++i) {
                table.Rows[i]["Type"] = "Unknown: " + table.Rows[i]["itcSeverity"].ToString(); // Default

                foreach (aSeverity sever in arSeverity) {
                    if (table.Rows[i]["itcSeverity"].ToString() == sever.name) {
                        table.Rows[i]["Type"] = sever.literal;
                        break;
                    }

                }
            }
        } // end parseSeverity

        /*---------------------+
        | set the number of    |
        | messages on the form |
        +---------------------*/

        private void setMessageNumbers() {
            string strMessages = strCount; // literal for screen
            // Number of the last shown record. firstRecord 19 and numRecords 18 give 19 + 18 - 1 =
            // 36, shown as 19 - 36 of 50. With firstRecord 0 nothing is subtracted, so an empty
            // log gives 0, and the first number is then shown as total, which is also 0.
            int last = firstRecord + numRecords - (firstRecord > 0 ? 1 : 0);

            strMessages = strMessages.Replace("%o0", total > 0 ? firstRecord.ToString() : total.ToString());
            strMessages = strMessages.Replace("%o1", last.ToString());
            strMessages = strMessages.Replace("%o2", total.ToString());
            lblMessages.Text = strMessages;
        } // end setMessageNumbers

        /*---------------------+
        | sqlEscape            |
        | doubles quotes for   |
        | use in a SQL literal |
        +---------------------*/
        private static string sqlEscape(string value) {
            // Doubles each single quote so the value stays inside a quoted SQL string, so it's
            // becomes it''s. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        } // end sqlEscape

        /*---------------------+
        | setCount             |
        | Calls query and      |
        | returns the total no |
        +---------------------*/
        private bool setCount() {
            // Counts the rows for the current device filter into total through ReadCount. Callers
            // use the refreshed total to clamp firstRecord and numRecords.
            if (afilter != null) {
                dbReader.Query("SELECT COUNT (itcErrorDate) FROM ErrorLog WHERE itcDeviceUID = '" + sqlEscape(afilter)  + "'");
            }
            else {
                dbReader.Query("SELECT COUNT (itcErrorDate) FROM ErrorLog");
            }

            return dbReader.ReadCount(ref total);
        } // end setCount

        /*---------------------+
        | setTable             |
        | Populates grid table |
        +---------------------*/
        private bool setTable() {
            // Clear removes rows but keeps columns, so the display columns added on the first call
            // remain for later calls.
            table.Clear();
            // The page is chosen in one of two ways: centred on selectedItemErrID, or starting at
            // firstRecord.
            if (selectedItemErrID != null) {
                DataTable temp = new DataTable();

                if (afilter != null) {
                    // Numbers every matching row in the current order into a temp table, then
                    // returns the number of the row holding the selected error ID, which is its
                    // 1-based position.
                    dbReader.Query("SELECT Row_Number() OVER(ORDER BY " + sortBy + " " + sortOrd.theOrder
                        + ") AS Row, itcErrorID into #tempTable FROM ErrorLog WHERE itcDeviceUID ='" + sqlEscape(afilter) + "'"
                        + ";SELECT row from #tempTable WHERE itcErrorID = '" + sqlEscape(selectedItemErrID) + "'");
                }
                else {
                    dbReader.Query("SELECT Row_Number() OVER(ORDER BY " + sortBy + " " + sortOrd.theOrder
                        + ") AS Row, itcErrorID into #tempTable FROM ErrorLog"
                        + ";SELECT row from #tempTable WHERE itcErrorID = '" + sqlEscape(selectedItemErrID) + "'");
                }
                dbReader.ReadTable(temp);
                // The selected ID's 1-based position comes back as the first column of the first
                // row. When it is no longer there, the window starts at the first record.
                curRow = temp.Rows.Count > 0 ? temp.Rows[0].ItemArray[0].ToString() : "1";

                int select = int.Parse(curRow);
                int rowStart, rowEnd;

                // Picks rowStart..rowEnd so the selected record sits near the middle. With
                // numRecords 18 and total 50, position 1 gives 1..18. Position 45 fails 45 + 9 - 1
                // <= 50, so the last page 33..50 is used. Position 25 gives 25 - 9 = 16, so
                // 16..33. Position 5 gives -4, raised to 1, so 1..18.
                if (select <= 1) {
                    rowStart = 1;
                    rowEnd = numRecords;
                }
                else if (((select + numRecords / 2) - 1) > total) {
                    rowStart = total - numRecords + 1;
                    rowEnd = total;
                }
                else {
                    int calcRow = (select - numRecords / 2);
                    rowStart = max(calcRow, 1);
                    rowEnd = min((rowStart + numRecords) - 1, total);
                }

                // Fetches only the rows whose number falls in rowStart..rowEnd, using the same
                // ORDER BY as the position query so the row numbers agree.
                if (afilter != null) {
                    dbReader.Query("SELECT itcErrorID, itcErrorSystemNum, itcErrorParams, itcErrorDate, itcSeverity, itcErrorModule, itcErrorMessageNum FROM (SELECT row_number() OVER(ORDER BY "
                    + sortBy + " " + sortOrd.theOrder + ") AS row, itcErrorID, itcErrorDate, itcSeverity, itcErrorModule,"
                    + " itcErrorSystemNum, itcErrorParams, itcErrorMessageNum FROM ErrorLog WHERE itcDeviceUID ='" + sqlEscape(afilter) + "') x WHERE row BETWEEN "
                    + rowStart + " AND " + rowEnd);
                }
                else {
                    dbReader.Query("SELECT itcErrorID, itcErrorSystemNum, itcErrorParams, itcErrorDate, itcSeverity, itcErrorModule, itcErrorMessageNum FROM (SELECT row_number() OVER(ORDER BY "
                    + sortBy + " " + sortOrd.theOrder + ") AS row, itcErrorID, itcErrorDate, itcSeverity, itcErrorModule,"
                    + " itcErrorSystemNum, itcErrorParams, itcErrorMessageNum FROM ErrorLog ) x WHERE row BETWEEN "
                    + rowStart + " AND " + rowEnd);
                }


                // The paging handlers and the button logic below read firstRecord, so it is moved
                // to match the centred page.
                firstRecord = rowStart;
            }
            else {
                if (afilter != null) {
                    // Paging by nested TOP. The inner query takes the first
                    // firstRecord+numRecords-1 rows in the current order. The middle query, in the
                    // opposite order, keeps the last numRecords of those. The outer query puts
                    // them back in display order. Each ++sortOrd is applied before its
                    // theOrder is read, so each of the three clauses gets the value produced by
                    // one more increment.
                    dbReader.Query("SELECT * FROM (SELECT TOP " + numRecords + " * FROM (SELECT TOP "
                        + (firstRecord + numRecords - (firstRecord > 0 ? 1 : 0)) + " itcErrorID, itcErrorSystemNum, itcErrorParams,"
                        + " itcErrorDate, itcSeverity, itcErrorModule, itcErrorMessageNum FROM ErrorLog WHERE itcDeviceUID ='" + sqlEscape(afilter) + "' ORDER BY "
                        + sortBy + " " + (++sortOrd).theOrder + ")X" + " ORDER BY "
                        + sortBy + " " + (++sortOrd).theOrder + " )Y"
                        + " ORDER BY "
                        + sortBy + " " + (++sortOrd).theOrder);
                }
                else {
                    // Worked example: firstRecord 19 and numRecords 18 give an inner TOP 36. The
                    // middle TOP 18 in the opposite order keeps records 36 down to 19, and the
                    // outer ORDER BY returns them as 19 to 36. On the last page, firstRecord 33
                    // with total 50 gives inner TOP 50 and records 33 to 50.
                    dbReader.Query("SELECT * FROM (SELECT TOP " + numRecords + " * FROM (SELECT TOP "
                        + (firstRecord + numRecords - (firstRecord > 0 ? 1 : 0)) + " itcErrorID, itcErrorSystemNum, itcErrorParams,"
                        + " itcErrorDate, itcSeverity, itcErrorModule, itcErrorMessageNum FROM ErrorLog ORDER BY "
                        + sortBy + " " + (++sortOrd).theOrder + ")X" + " ORDER BY "
                        + sortBy + " " + (++sortOrd).theOrder + " )Y"
                        + " ORDER BY "
                        + sortBy + " " + (++sortOrd).theOrder);
                }

                // A fourth step after the three taken inside the query, so each call through this
                // branch moves sortOrd four steps in all.
                sortOrd++;
            }

            // Binding makes the columns again under their names, so the captions shown are kept.
            Dictionary<string, string> captions = new Dictionary<string, string>();
            foreach (DataGridViewColumn column in dataGridView.Columns) {
                captions[column.Name] = column.HeaderText;
            }

            // Clear out datagridView for fresh data
            this.dataGridView.DataSource = null;

            // ReadTable fills table. Its result is what setTable returns, and initGrid uses it to
            // decide whether a result set arrived.
            bool gotTable = dbReader.ReadTable(table);

            // We now have the table that will display what we want to the user
            if (table.Columns["Type"] == null) {
                // Result of the FIRST query - populate the new columns
                table.Columns.Add("system", System.Type.GetType("System.String"));
                table.Columns.Add("Date", System.Type.GetType("System.String"));
                table.Columns.Add("Source", System.Type.GetType("System.String"));
                table.Columns.Add("Type", System.Type.GetType("System.String"));
                table.Columns.Add("Message Text", System.Type.GetType("System.String"));
            }

            // Parse the severity and messages
            parseSeverity();
            // readMessages copies raw fields into the display columns, so it has to run after
            // those columns exist.
            readMessages();

            // bind the table to the grid
            this.dataGridView.DataSource = table;
            // Only columns that existed before binding get their saved caption back, so translated
            // header texts survive each page change.
            foreach (DataGridViewColumn column in dataGridView.Columns) {
                if (captions.ContainsKey(column.Name)) {
                    column.HeaderText = captions[column.Name];
                }
            }

            // disable sorting on the message column - computed
            this.dataGridView.Columns["Message Text"].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // Sorting is done in the database by the header-click handler. NotSortable stops the
            // grid from sorting the loaded page on its own when a header is clicked.
            this.dataGridView.Columns["Date"].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridView.Columns["Source"].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridView.Columns["Type"].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            // Set row focus
            if (selectedItemErrID != null) {
                // Searches the first numRecords rows for the selected ID and moves the current
                // cell to that row.
                for (int row = 0; row < numRecords; ++row) {
                    if (dataGridView["itcErrorID", row].Value.ToString() == selectedItemErrID) {
                        dataGridView.CurrentCell = dataGridView["Date", row];
                        break; // Found our currentCell
                    }
                }
            }

            else {
                if (dataGridView.RowCount >= 1) {
                    // Without a selection the first row becomes current. Later handlers read that
                    // as selectedRowIndex 0, which means no selection.
                    dataGridView.CurrentCell = dataGridView["Date", 0]; // set row focus
                }
            }

            // set up the buttons
            if (firstRecord > 1) {
                // previous is a viable options
                this.btnPrevious.Enabled = true;
                this.btnFirst.Enabled = true;
                this.previousToolStripMenuItem.Enabled = true;
                this.firstToolStripMenuItem.Enabled = true;
            }
            else {
                // previous is not a vaible option
                this.btnPrevious.Enabled = false;
                this.btnFirst.Enabled = false;
                this.previousToolStripMenuItem.Enabled = false;
                this.firstToolStripMenuItem.Enabled = false;
            }
            // Next and Last turn off once the page reaches the last full page. With total 50 and
            // numRecords 18, that is firstRecord 33 or later.
            if (firstRecord >= (total + 1) - numRecords) {
                // next is not a viable option
                this.btnNext.Enabled = false;
                this.btnLast.Enabled = false;
                this.nextToolStripMenuItem.Enabled = false;
                this.lastToolStripMenuItem.Enabled = false;
            }
            else {
                // next is a viable options
                this.btnNext.Enabled = true;
                this.btnLast.Enabled = true;
                this.nextToolStripMenuItem.Enabled = true;
                this.lastToolStripMenuItem.Enabled = true;
            }

            // Column visibility
            this.dataGridView.Columns["itcErrorID"].Visible = false;
            this.dataGridView.Columns["itcErrorSystemNum"].Visible = false;
            this.dataGridView.Columns["itcErrorParams"].Visible = false;
            this.dataGridView.Columns["itcErrorMessageNum"].Visible = false;
            this.dataGridView.Columns["itcSeverity"].Visible = false;
            this.dataGridView.Columns["itcErrorDate"].Visible = false;
            this.dataGridView.Columns["itcErrorModule"].Visible = false;
            this.dataGridView.Columns["system"].Visible = false;
            this.dataGridView.HorizontalScrollingOffset = 0;
            // Mono sizes the columns to their headers alone while binding, so they are sized here.
            this.dataGridView.AutoResizeColumns();

            return gotTable;
        } // end setTable

        /*----------------------------------+
        | readMessages                      |
        | Populates the grid with messages  |
        |                                   |
        | verifies the sys.num exists       |
        | (via the exists method) and calls |
        | the parseMessages method.         |
        +----------------------------------*/
        private void readMessages() {
            // For each row, copies raw fields into the display columns, then turns the message
            // number into text. Numbers below 100000 use 0_COMMON, numbers up to 200000 use the
            // system number plus _COMMON, and higher numbers use the system number and the module.
            // So 150000 on system 7 uses 7_COMMON, and 250000 from module M uses 7_M. Parameter
            // markers are filled after the lookup.
            for (int i = 0; i < table.Rows.Count; ++i) {
                string fileName = string.Empty;
                table.Rows[i]["system"] = table.Rows[i]["itcErrorSystemNum"];
                table.Rows[i]["Message Text"] = table.Rows[i]["itcErrorMessageNum"];
                table.Rows[i]["Date"] = table.Rows[i]["itcErrorDate"];
                table.Rows[i]["Source"] = table.Rows[i]["itcErrorModule"];
                
                // Message Text still holds the number at this point, and Convert.ToInt32 throws if
                // the value is not numeric.
                int messageNumber = System.Convert.ToInt32(table.Rows[i]["Message Text"]);

                if (messageNumber < 100000) {
                    fileName = "0_COMMON";
                }
                else if (messageNumber < 200001) {
                    fileName = table.Rows[i]["itcErrorSystemNum"] + "_COMMON";
                }
                else {
                    fileName = table.Rows[i]["itcErrorSystemNum"].ToString()
                        + "_" + table.Rows[i]["itcErrorModule"].ToString();
                }

                // exists loads and caches properties\SSLOG_<name>.xml. An XML error during the
                // lookup shows a message box and leaves Message Text as it was.
                if (exists(fileName)) {
                    try {
                        parseMessages(i, fileName); // call the parseMessages method to read the xml
                    }
                    catch { MessageBox.Show("XML ERROR"); }
                }
                else {
                    // file doesn't exist
                    String parms = table.Rows[i]["itcErrorParams"].ToString();
                    // Without the file, the text shows the raw parameters with the ;; separators
                    // turned into spaces.
                    table.Rows[i]["Message Text"] = "XML file not found; Error parms: " + parms.Replace(";;", " ");
                }

                // Read again after the lookup so markers are found in the resolved text.
                // Upper-case and lower-case markers are both handled.
                String text = table.Rows[i]["Message Text"].ToString();

                if (text.Contains("%o") || text.Contains("%O")) {
                    parseO(i);
                }
                if (text.Contains("%i") || text.Contains("%I")) {
                    parseI(i);
                }
            }
        } // end readMessages

        /*-------------------------+
        | parse %i reference      |
        +-------------------------*/
        private void parseI(int rowNumber) {
            // Fetches the four extra parameter columns for this error ID, one query for each row
            // that needs them, and replaces %i1 to %i4 with their values. An empty value leaves
            // its marker in the text.
            String text = table.Rows[rowNumber]["Message Text"].ToString();
            DataTable arParams = new DataTable();
            String id = table.Rows[rowNumber]["itcErrorID"].ToString();

            dbReader.Query("SELECT itcErrorP1, itcErrorP2, itcErrorP3, itcErrorP4 FROM ErrorLog Where itcErrorID = '"
                + sqlEscape(id) + "'");
            dbReader.ReadTable(arParams);

            text = text.Replace("%I", "%i"); // match on type
            if (text.Contains("%i1") && arParams.Rows[0]["itcErrorP1"].ToString() != "") {
                text = text.Replace("%i1", arParams.Rows[0]["itcErrorP1"].ToString());
            }
            if (text.Contains("%i2") && arParams.Rows[0]["itcErrorP2"].ToString() != "") {
                text = text.Replace("%i2", arParams.Rows[0]["itcErrorP2"].ToString());
            }
            if (text.Contains("%i3") && arParams.Rows[0]["itcErrorP3"].ToString() != "") {
                text = text.Replace("%i3", arParams.Rows[0]["itcErrorP3"].ToString());
            }
            if (text.Contains("%i4") && arParams.Rows[0]["itcErrorP4"].ToString() != "") {
                text = text.Replace("%i4", arParams.Rows[0]["itcErrorP4"].ToString());
            }

            table.Rows[rowNumber]["Message Text"] = text; // save to data table
        } // end parseI

        /*-------------------------+
        | parse %o% references    |
        +-------------------------*/
        private void parseO(int rowNumber) {
            String text = table.Rows[rowNumber]["Message Text"].ToString();
            String parms = table.Rows[rowNumber]["itcErrorParams"].ToString();
            string[] separator = { ";;" };
            // Parameters come from itcErrorParams split on ;; with empty pieces dropped. So a;;;;b
            // gives a and b, and b becomes %o1.
            string[] parameters = parms.Split(separator, StringSplitOptions.RemoveEmptyEntries);

            // Check for %o00 which has the same meaning as %o0
            if (text.Contains("%o00") || text.Contains("%O00")) {
                // When two-digit markers appear, each %o0 becomes %o, so %o00 turns into %o0 and
                // %o01 into %o1, which is the one-digit form the loop replaces.
                text = text.Replace("%o0", "%o");
                text = text.Replace("%O0", "%o");
            }

            // Replaces %o0, %o1 and so on in index order, in both cases, with the parameter at the
            // same index.
            for (int i = 0; i < parameters.Length; ++i) {
                text = text.Replace("%o" + i, parameters[i]);
                text = text.Replace("%O" + i, parameters[i]);
            }
            table.Rows[rowNumber]["Message Text"] = text; // save to data table
        } // end parseO

        /*----------------------------+
        | parseMessages               |
        | Parse for messages          |
        +----------------------------*/
        private void parseMessages(int rowNumber, string fileName) {
            // Looks up the cached XML text for fileName. An empty cached file is handled the same
            // as a missing entry and gives the not-found text.
            String textFile = string.Empty; // Might have it saved
            bool found = false;
            foreach (aProperties prop in arProperties) {
                if (prop.name == fileName) {
                    textFile = prop.xmlString;
                    break;
                }
            }

            if (textFile != string.Empty) {
                // Read from the object
                StringReader textReader = new StringReader(textFile);
                XmlTextReader xmlReader = new XmlTextReader(textReader);
                xmlReader.XmlResolver = null;

                // Walks the file. A System element replaces the system column, and the first Error
                // element whose value attribute equals the message number replaces the number with
                // that element's text and returns.
                while (xmlReader.Read()) {
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "System") {
                        table.Rows[rowNumber]["system"] = xmlReader.ReadElementString();
                    }

                    if (xmlReader.NodeType == XmlNodeType.Element
                        && xmlReader.Name == "Error") {
                        xmlReader.MoveToContent();
                        xmlReader.MoveToAttribute("value");

                        if (table.Rows[rowNumber]["Message Text"].ToString() == xmlReader.Value) {
                            table.Rows[rowNumber]["Message Text"] = xmlReader.ReadElementString();
                            found = true; // got it
                            return;
                        }
                    }
                }
            }

            // Not found, yield a message
            if (found == false) {
                // A file with no matching Error gives text such as 250001 not found in 7_M Error
                // parms: a b.
                String parms = table.Rows[rowNumber]["itcErrorParams"].ToString();
                table.Rows[rowNumber]["Message Text"] = table.Rows[rowNumber]["Message Text"].ToString() + " not found in " + fileName + " Error parms: " + parms.Replace(";;", " ");
            }
        } // end parseMessages

        /*----------------------------+
        | exists                      |
        | Check that the file exists  | 
        +----------------------------*/
        private bool exists(string fileName) {
            // Test to see if we have it saved?
            foreach (aProperties prop in arProperties) {
                // A name already in the cache counts as existing without touching the disk.
                if (fileName == prop.name) {
                    return true;
                }
            }
            
            // Files are found relative to the working directory set in the constructor, so
            // fileName 7_COMMON becomes properties\SSLOG_7_COMMON.xml.
            string path = "SSLOG_" + fileName + ".xml";
            if (File.Exists(Path.Combine("properties", path))) {
                // Save the XML for contents
                aProperties msg;
                msg.name = fileName;
                // The whole file is cached as text once, and later rows that use the same file
                // reuse it through parseMessages.
                StreamReader sr = new StreamReader(Path.Combine("properties", path));
                msg.xmlString = sr.ReadToEnd();
                sr.Close();
                arProperties.Add(msg);
                return true;
            }
            return false;
        } // end exists

        /*----------------------------+
        | displayProperties           |
        | Wrapper method for properties
        | form                        |
        +----------------------------*/
        private void displayProperties() {
            // Reads the current row's hidden and shown columns and opens the properties dialog
            // modally with them, the literals text and the shared reader.
            int rowIndex = dataGridView.CurrentCellAddress.Y;
            string errID = dataGridView["itcErrorID", rowIndex].Value.ToString();
            string systemNum = dataGridView["system", rowIndex].Value.ToString();
            string module = dataGridView["Source", rowIndex].Value.ToString();
            string date = dataGridView["Date", rowIndex].Value.ToString();
            String strMessage = dataGridView["Message Text", rowIndex].Value.ToString();
            string sev = dataGridView["Type", rowIndex].Value.ToString();

            frmProperties frm = new frmProperties(literals, strMessage, sev, errID, date, systemNum, module, dbReader);
            frm.ShowDialog();
        } // end displayProperties

        #region ViewMethods
        /*---------------------+
        | dataGridView_        |
        | CellDoubleClick      |
        +---------------------*/
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // Double-clicks on a header arrive with RowIndex -1 and are ignored.
            if (e.RowIndex >= 0) {
                displayProperties();
            }
        }

        /*------------------------+
        | propertiesToolStripMenuItem_Click |
        +------------------------*/
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e) {
            displayProperties();
        }

        /*------------------------+
        | deleteToolStripMenuItem_Click  |
        +------------------------*/
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
            // The delete dialog gets the same reader and device filter, so it works on the same
            // rows this form shows.
            frmDelete frm = new frmDelete(literals, dbReader, afilter);
            frm.ShowDialog();

            // After a delete the count is taken again. An emptied log sets firstRecord back to 0
            // so the label and buttons treat the grid as empty, and the refresh then reloads the
            // page.
            if (frm.DialogResult == DialogResult.OK) {
                // References revalidate and recount
                setCount();
                if (total == 0) {
                    firstRecord = 0;
                    this.propertiesToolStripMenuItem.Enabled = false;
                }

                btnRefresh_Click(sender, e); // treat it like a refresh
            }
        } // end deleteToolStripMenuItem_Click

        /*------------------------+
        | frmMain_ResizeEnd       |
        | recalculate list on size|
        | change                  |
        +------------------------*/
        private void frmMain_ResizeEnd(object sender, EventArgs e) {
            // A minimised window has no usable grid height, so nothing is recomputed.
            if (this.WindowState == FormWindowState.Minimized) {
                return;
            }

            // Also returns while no row is current, as when the grid is empty.
            if (dataGridView.CurrentRow == null || dataGridView.CurrentCell == null) {
                return;
            }

            // The current row and column are stored before the page size changes.
            selectedRowIndex = dataGridView.CurrentRow.Index;
            selectedColIndex = dataGridView.CurrentCell.ColumnIndex;
            setCount();
            int hscrollbarheight = SystemInformation.HorizontalScrollBarHeight;

            // Skips the reload when the page size would not change. That is when numRecords
            // already equals the new fit, or when everything fits and numRecords already equals
            // total, such as room for 18 with total 10 and numRecords 10.
            if (numRecords == (dataGridView.Height - hscrollbarheight - 2) / dataGridView.RowTemplate.Height - 1
                || total <= (dataGridView.Height - hscrollbarheight - 2) / dataGridView.RowTemplate.Height - 1 && numRecords == total) {
                    return; // no change
            }

            numRecords = (dataGridView.Height - hscrollbarheight - 2) / dataGridView.RowTemplate.Height - 1;

            // A selected row beyond the new, smaller page falls back to the first row.
            if (selectedRowIndex >= numRecords) {
                selectedRowIndex = 0; // try to reset - buggy around this point
            }

            if (numRecords >= total) {
                numRecords = total;
                firstToolStripMenuItem.Enabled = false;
                btnFirst.Enabled = false;
                nextToolStripMenuItem.Enabled = false;
                btnNext.Enabled = false;
                previousToolStripMenuItem.Enabled = false;
                btnPrevious.Enabled = false;
                lastToolStripMenuItem.Enabled = false;
                btnLast.Enabled = false;
            }

            // Pulls firstRecord back to the last full page. With total 50 and a new page size of
            // 20, firstRecord 40 becomes 31.
            if (firstRecord >= total + 1 - numRecords) {
                firstRecord = total + 1 - numRecords;
                nextToolStripMenuItem.Enabled = false;
                btnNext.Enabled = false;
                lastToolStripMenuItem.Enabled = false;
                btnLast.Enabled = false;
            }

            // Turns Next and Last back on when rows remain after the page. For example,
            // firstRecord 1 and numRecords 18 with total 50 gives 1 - 1 + 18 = 18, which is less
            // than 50.
            if (firstRecord - 1 + numRecords < total) {
                nextToolStripMenuItem.Enabled = true;
                btnNext.Enabled = true;
                lastToolStripMenuItem.Enabled = true;
                btnLast.Enabled = true;
            }

            // Reloads with the new page size and keeps selectedItemErrID if one is set.
            setTable();
            setMessageNumbers();
        } // end frmMain_ResizeEnd
        #endregion ViewMethods

        #region Menu listeners

        /*------------------------+
        | preferencesToolStripMenuItem_Click |
        +------------------------*/
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e) {
            // Opens the preferences dialog modally, and Abort shows prefError. If the dialog
            // reports a connection, that connection is closed here once the dialog has closed.
            frmPreference frm = new frmPreference(literals);
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.Abort) {
                MessageBox.Show(prefError);
            }
            this.Refresh();

            if (frm.m_connected) {
                frm.m_ssapi.Disconnect();
            }
        } // end preferencesToolStripMenuItem_Click

        /*------------------------+
        | goToToolStripMenuItem   |
        +------------------------*/
        private void goToToolStripMenuItem_Click(object sender, EventArgs e) {
            // The go-to dialog is given total, and the chosen record number comes back in iRecord.
            frmGoto frm = new frmGoto(literals, total);
            frm.ShowDialog();

            if (frm.DialogResult == DialogResult.OK) {

                // Jumps by record number. The refresh below clamps it to the last full page. From
                // the first row it drops the remembered selection, so it follows firstRecord.
                firstRecord = frm.iRecord;
                dataGridView.CurrentCell = dataGridView["Date", 0];

                btnRefresh_Click(sender, e); // solve for messages
            }

            // Enables backward paging when the page no longer starts at the first record. This
            // check runs even when the dialog is cancelled.
            if (firstRecord > 1 && total > 0) {
                this.btnPrevious.Enabled = true;
                this.btnFirst.Enabled = true;
            }
        } // end goToToolStripMenuItem

        /*------------------------+
        | aboutToolStripMenuItem_Click |
        +------------------------*/
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
            // Follows the same pattern as preferences: a modal dialog, a repaint, then the
            // dialog's connection is closed if it reports one.
            frmAbout frm = new frmAbout(literals);
            frm.ShowDialog();
            this.Refresh();

            if (frm.m_connected) {
                frm.m_ssapi.Disconnect();
            }
        } // end aboutToolStripMenuItem_Click

        #endregion Menu listeners

        #region Button Listeners
        /*-------------------------+
        | btnRefresh_Click         |
        +-------------------------*/
        private void btnRefresh_Click(object sender, EventArgs e) {
            // Recomputes the page size and count, then clamps. With total 50 and numRecords 18,
            // firstRecord 40 becomes 51 - 18 = 33.
            int hscrollbarheight = SystemInformation.HorizontalScrollBarHeight;
            numRecords = (dataGridView.Height - hscrollbarheight - 2) / dataGridView.RowTemplate.Height - 1;
            setCount();
            if (numRecords >= total) {
                numRecords = total;
            }

            if (firstRecord > (total + 1) - numRecords) {
                firstRecord = (total + 1) - numRecords;
            }

            // An empty grid has no current row, so the selection index is reset.
            if (dataGridView.RowCount == 0) {
                selectedRowIndex = 0;
            }
            else {
                selectedRowIndex = this.dataGridView.CurrentRow.Index; // force this to be set

                if (this.dataGridView.CurrentRow == null) {
                    if (selectedItemErrID != null) { // see if I can set it back

                        for (int row = 0; row < numRecords; ++row) {
                            if (dataGridView["itcErrorID", row].Value.ToString() == selectedItemErrID) {
                                dataGridView.CurrentCell = dataGridView["Date", row];
                                break; // Found our currentCell
                            }
                        }
                    }
                    else {
                        dataGridView.CurrentCell = dataGridView["Date", 1];
                    }
                }
            }
            
            // The first row is not remembered. Refreshing from it drops an earlier selection and
            // follows firstRecord, not a centred window. Taking a selection on or dropping it moves
            // sortOrd on one step.
            if (selectedRowIndex != 0) {
                if (selectedItemErrID == null) {
                    sortOrd++;
                }
                // The selected row's ID is read before setTable rebinds, so the new page centres
                // on that record.
                selectedItemErrID = this.dataGridView["itcErrorID", this.selectedRowIndex].Value.ToString();
            }
            else if (selectedItemErrID != null) {
                selectedItemErrID = null;
                sortOrd++;
            }
            setTable();

            if (total > numRecords) {
                // Turns Next and Last on when rows follow the page. firstRecord 1 and numRecords
                // 18 out of 50 gives 0 + 18 < 50.
                if ((firstRecord - (firstRecord > 0 ? 1 : 0) + numRecords) < total) {
                    nextToolStripMenuItem.Enabled = true;
                    btnNext.Enabled = true;
                    this.lastToolStripMenuItem.Enabled = true;
                    this.btnLast.Enabled = true;
                }
            }
            setMessageNumbers();

            // On the last full page Next and Last turn off and First and Previous turn on, but the
            // checks below can undo this. With total 10 and numRecords 10, firstRecord 1 meets 1
            // >= 1, and the firstRecord check then turns First and Previous off again.
            if (firstRecord >= total + 1 - numRecords) {
                this.firstToolStripMenuItem.Enabled = true;
                this.btnFirst.Enabled = true;
                this.previousToolStripMenuItem.Enabled = true;
                this.btnPrevious.Enabled = true;
                this.nextToolStripMenuItem.Enabled = false;
                this.btnNext.Enabled = false;
                this.lastToolStripMenuItem.Enabled = false;
                this.btnLast.Enabled = false;
            }

            if (total == 0) {
                this.nextToolStripMenuItem.Enabled = false;
                this.btnNext.Enabled = false;
                this.lastToolStripMenuItem.Enabled = false;
                this.btnLast.Enabled = false;
            }

            if (firstRecord == 1 || firstRecord == 0) {
                this.firstToolStripMenuItem.Enabled = false;
                this.btnFirst.Enabled = false;
                this.previousToolStripMenuItem.Enabled = false;
                this.btnPrevious.Enabled = false;
            }
        } // end btnRefresh_Click

        /*-------------------------+
        | btnNext_Click            |
        +-------------------------*/
        private void btnNext_Click(object sender, EventArgs e) {
            // First and Previous are enabled before the move. firstRecord moves forward one page
            // and is clamped to the last full page, so with total 50 and numRecords 18, 19 + 18 =
            // 37 becomes 33.
            this.firstToolStripMenuItem.Enabled = true;
            this.btnFirst.Enabled = true;
            this.previousToolStripMenuItem.Enabled = true;
            this.btnPrevious.Enabled = true;
            setCount();
            firstRecord += numRecords;
            if (firstRecord >= total + 1 - numRecords) {
                firstRecord = total + 1 - numRecords;
                this.nextToolStripMenuItem.Enabled = false;
                this.btnNext.Enabled = false;
                this.lastToolStripMenuItem.Enabled = false;
                this.btnLast.Enabled = false;
            }

            // Dropping the selection makes setTable page from firstRecord, and each drop steps
            // sortOrd once, as in the other handlers.
            if (selectedItemErrID != null) {
                selectedItemErrID = null;
                sortOrd++;
            }
            setTable();
            setMessageNumbers();
        } // end btnNext_Click

        /*-------------------------+
        | btnFirst_Click           |
        +-------------------------*/
        private void btnFirst_Click(object sender, EventArgs e) {
            // Goes to record 1 unless the log is empty, in which case firstRecord is left as it
            // is.
            this.firstToolStripMenuItem.Enabled = false;
            this.btnFirst.Enabled = false;
            this.previousToolStripMenuItem.Enabled = false;
            this.btnPrevious.Enabled = false;
            this.nextToolStripMenuItem.Enabled = true;
            this.btnNext.Enabled = true;
            this.lastToolStripMenuItem.Enabled = true;
            this.btnLast.Enabled = true;
            setCount();

            if (total > 0) {
                firstRecord = 1;
            }

            if (selectedItemErrID != null) {
                selectedItemErrID = null;
                sortOrd++;
            }
            setTable();
            setMessageNumbers();
        } // end btnFirst_Click

        /*-------------------------+
        | btnPrevious_Click        |
        +-------------------------*/
        private void btnPrevious_Click(object sender, EventArgs e) {
            // Moves back one page. Any result at or below 1, such as 10 - 18 = -8, becomes 1, or 0
            // for an empty log, and then First and Previous turn off.
            this.lastToolStripMenuItem.Enabled = true;
            this.btnLast.Enabled = true;
            this.nextToolStripMenuItem.Enabled = true;
            this.btnNext.Enabled = true;
            setCount();
            firstRecord -= numRecords;
            if (firstRecord <= 1) {
                if (total > 0) {
                    firstRecord = 1;
                }
                else {
                    firstRecord = 0;
                }
                this.firstToolStripMenuItem.Enabled = false;
                this.btnFirst.Enabled = false;
                this.previousToolStripMenuItem.Enabled = false;
                this.btnPrevious.Enabled = false;
            }

            if (selectedItemErrID != null) {
                selectedItemErrID = null;
                sortOrd++;
            }
            setTable();
            setMessageNumbers();
        } // end btnPrevious_Click

        /*-------------------------+
        | btnLast_Click            |
        +-------------------------*/
        private void btnLast_Click(object sender, EventArgs e) {
            // Starts the page at total + 1 - numRecords, so 50 records with 18 per page start at
            // 33 and end at 50.
            this.firstToolStripMenuItem.Enabled = true;
            this.btnFirst.Enabled = true;
            this.previousToolStripMenuItem.Enabled = true;
            this.btnPrevious.Enabled = true;
            this.nextToolStripMenuItem.Enabled = false;
            this.btnNext.Enabled = false;
            this.lastToolStripMenuItem.Enabled = false;
            this.btnLast.Enabled = false;
            setCount();
            firstRecord = total + 1 - numRecords;

            if (selectedItemErrID != null) {
                selectedItemErrID = null;
                sortOrd++;
            }
            setTable();
            setMessageNumbers();
        } // end btnLast_Click

        /*---------------------------+
        | firstToolStripMenuItem_Click |
        +---------------------------*/
        private void firstToolStripMenuItem_Click(object sender, EventArgs e) {
            btnFirst_Click(sender, e);
        }

        /*---------------------------+
        | nextToolStripMenuItem_Click|
        +---------------------------*/
        private void nextToolStripMenuItem_Click(object sender, EventArgs e) {
            btnNext_Click(sender, e);
        }

        /*---------------------------+
        | previousToolStripMenuItem_Click |
        +---------------------------*/
        private void previousToolStripMenuItem_Click(object sender, EventArgs e) {
            btnPrevious_Click(sender, e);
        }

        /*---------------------------+
        | lastToolStripMenuItem_Click|
        +---------------------------*/
        private void lastToolStripMenuItem_Click(object sender, EventArgs e) {
            btnLast_Click(sender, e);
        }

        /*---------------------------+
        | refreshToolStripMenuItem_Click |
        +---------------------------*/
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e) {
            btnRefresh_Click(sender, e);
        }

        /*---------------------------+
        | contentsToolStripMenuItem_Click |
        +---------------------------*/
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e) {
            String path;
            
            // The help root path comes from the registry. If reading it throws, for example
            // because OpenSubKey returns null for a missing key, a fixed relative path is used
            // instead.
            try {
                string key = @"SOFTWARE\Intermec\SmartSystem\Server";
                RegistryKey Hklm = Registry.LocalMachine;
                RegistryKey ss = Hklm.OpenSubKey(key);
                path = (String)ss.GetValue("RootPath");
            }
            catch {
                path = "Program Files\\Intermec\\SmartSystem\\Server";     // For Development SmartSystem machines
            }
            // Opens home.chm under that path at the Event Viewer start topic.
            Help.ShowHelp(this, path + "\\home.chm", HelpNavigator.Topic, "EventViewer-StartHere.htm");
        } // end contentsToolStripMenuItem_Click
                
        /*---------------------------+
        | dataGridView_ColHdrMouse   |
        | Click                      |
        +---------------------------*/
        private void dataGridView_ColHdrMouseClick(object sender,
            DataGridViewCellMouseEventArgs e) {
            int columnIndex = e.ColumnIndex;
            // There is nothing to re-sort when the grid is empty.
            if (dataGridView.RowCount == 0) {
                return;
            }

            // Row 0 or no current row means no selection, so the first row's Date cell is made
            // current and a row index can be read.
            if (dataGridView.CurrentRow == null || dataGridView.CurrentRow.Index == 0) {
                dataGridView.CurrentCell = dataGridView["Date", 0];
            }
            selectedRowIndex = this.dataGridView.CurrentRow.Index;
            // Taking a selection on moves sortOrd on one step, as dropping it does.
            if (selectedItemErrID == null) {
                sortOrd++;
            }

            // Message Text sorts by message number. Switching to this column sets setOrder to 1,
            // and clicking it again steps the order.
            if (columnIndex == dataGridView.Columns["Message Text"].Index) {
                sortBy = "itcErrorMessageNum";

                if (oldColumnIndex != columnIndex) {
                    sortOrd.setOrder = 1; // default is dec
                }
                else {
                    sortOrd++;
                }
            }
            else if (columnIndex == dataGridView.Columns["Date"].Index) {
                sortBy = "itcErrorDate";

                // Date works differently: the very first header click uses setOrder 1, switching
                // from another column uses 0, and repeat clicks step the order.
                if (oldColumnIndex == -1) {
                    sortOrd.setOrder = 1; // default is dec
                }
                // if we are changing columns
                else if (oldColumnIndex != columnIndex) {
                    sortOrd.setOrder = 0;
                }
                else {
                    sortOrd++;
                }
            }
            else if (columnIndex == dataGridView.Columns["Source"].Index) {
                sortBy = "itcErrorModule";

                if (oldColumnIndex != columnIndex) {
                    sortOrd.setOrder = 1; // default is dec
                }
                else {
                    sortOrd++;
                }
            }
            else if (columnIndex == dataGridView.Columns["Type"].Index) {
                sortBy = "itcSeverity";

                if (oldColumnIndex != columnIndex) {
                    sortOrd.setOrder = 1; // default is dec
                }
                else {
                    sortOrd++;
                }
            }

            // The selected row's ID is stored so setTable centres the re-sorted page on the same
            // record.
            selectedItemErrID = this.dataGridView["itcErrorID", this.selectedRowIndex].Value.ToString();
            setTable();
            setMessageNumbers();
            // Recorded last, so the branches above compare against the previous click.
            oldColumnIndex = columnIndex;

        } // end dataGridView_ColHdrMouseClick

        #endregion Button Listeners

        /*--------------+
        | min           |
        +--------------*/
        private int min(int one, int two) {
            // Returns the smaller of two ints. setTable uses it with max to clamp the centred
            // page.
            return (one <= two ? one : two);
        } // end min

        /*--------------+
        | max           |
        +--------------*/
        private int max(int one, int two) {
            return (one >= two ? one : two);
        } // end max
       
    } // end class frmMain
} // end namespace
