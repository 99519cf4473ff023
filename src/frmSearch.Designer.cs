using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Serzer2026
{
    public class frmSearch : System.Windows.Forms.Form
    {
        private const int SEARCH_TEXT_COL = 3;
        System.Collections.SortedList _cache;
        int _accessWidth = 0;
        int _typeWidth = 0;
        int _classificationWidth = 0;
        bool _errorFree = false;
        Panel _info;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.ListView lstSearchView;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ImageList imgMain;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colAccess;
        private System.Windows.Forms.ColumnHeader colIcon;
        private System.Windows.Forms.ColumnHeader colClassification;
        private System.Windows.Forms.GroupBox grpTypes;
        private System.Windows.Forms.GroupBox grpColumns;
        private System.Windows.Forms.CheckBox chkEnums;
        private System.Windows.Forms.CheckBox chkVars;
        private System.Windows.Forms.CheckBox chkProperties;
        private System.Windows.Forms.CheckBox chkMethods;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.CheckBox chkClassification;
        private System.Windows.Forms.CheckBox chkType;
        private System.Windows.Forms.CheckBox chkAccess;
        private System.Windows.Forms.CheckBox chkClass;
        private System.Windows.Forms.GroupBox grpMethods;
        private System.Windows.Forms.CheckBox chkShowParameterTypes;
        private System.Windows.Forms.CheckBox chkEvent;
        private Label lblError;
        private Button btnInfo;
        private Panel pnlFill;
        private CheckBox chkInterface;
        private CheckBox chkStruct;
        private System.ComponentModel.IContainer components = null;

        public frmSearch() => InitializeComponent();

        public System.Collections.SortedList SearchCache
        {
            get => _cache;
            set => _cache = value;
        }

        public System.Windows.Forms.ListView SearchBox => lstSearchView;

        public int SelectedID
        {
            get
            {
                int _currIndex = GetSearchBoxIndex();
                if (_currIndex == -1) return _currIndex; else return Convert.ToInt32(SearchBox.Items[_currIndex].Tag.ToString());
            }
        }

        public bool ErrorFree
        {
            get => _errorFree;
            set
            {
                _errorFree = value;
                lblError.Visible = !_errorFree;
            }
        }

        public void Init()
        {
            txtSearch.Text = "";
            SearchBox.Items.Clear();
            for (int i = 0; i < _cache.Count; i++)
            {
                cSearchItem si = _cache.GetByIndex(i) as cSearchItem;
                if (MeetsCheckboxCriteria(si._memberType)) AddItemToList(si);
            }
            if (SearchBox.Items.Count > 0) SearchBox.Items[0].Selected = true;
            txtSearch.Select();
        }

        private void txtSearchKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) return;
            int _currIndex = GetSearchBoxIndex();
            if (e.KeyCode == Keys.Up)
            {
                if (SearchBox.Items.Count == 0) return;
                if (_currIndex == -1) SearchBox.Items[SearchBox.Items.Count - 1].Selected = true;
                else
                {
                    if (SearchBox.Items.Count <= 1) return;
                    _currIndex = _currIndex - 1;
                    if (_currIndex >= 0) SearchBox.Items[_currIndex].Selected = true;
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (SearchBox.Items.Count == 0) return;
                if (_currIndex == -1) SearchBox.Items[0].Selected = true;
                else
                {
                    if (SearchBox.Items.Count <= 1) return;
                    _currIndex = _currIndex + 1;
                    if (_currIndex < SearchBox.Items.Count) SearchBox.Items[_currIndex].Selected = true;
                }
            }
            else DoSearch();
        }

        public void DoSearch()
        {
            SearchBox.BeginUpdate();
            for (int i = 0; i < this._cache.Count; i++)
            {
                cSearchItem si = _cache.GetByIndex(i) as cSearchItem;
                if (!this.MeetsCheckboxCriteria(si._memberType) || (txtSearch.Text != "" && si.SearchText.IndexOf(txtSearch.Text.ToLower()) == -1))
                {
                    int currIndex = GetListItemIndex(si.ID);
                    if (currIndex != -1)
                    {
                        SearchBox.Items.RemoveAt(currIndex);
                    }
                }
                else
                {
                    if (GetListItemIndex(si.ID) == -1)
                    {
                        AddItemToList(si);
                    }
                }
            }
            this.SearchBox.EndUpdate();
            SelectFirstItem();
        }

        public bool MeetsCheckboxCriteria(eMemberType AType)
            => (!chkAll.Checked && ((AType == eMemberType.mtMethod && chkMethods.Checked) || (AType == eMemberType.mtVar && chkVars.Checked) ||
                (AType == eMemberType.mtProperty && chkProperties.Checked) || (AType == eMemberType.mtEnum && chkEnums.Checked) ||
                (AType == eMemberType.mtEvent && chkEvent.Checked) || (AType == eMemberType.mtInterface && chkInterface.Checked) ||
                (AType == eMemberType.mtClass && chkClass.Checked) ||
                (AType == eMemberType.mtStruct && chkStruct.Checked)) ||
                (chkAll.Checked));

        public void SelectFirstItem()
        {
            if (SearchBox.Items.Count > 0) SearchBox.Items[0].Selected = true;
        }

        private void btnOKClick(object sender, System.EventArgs e)
        {
            if (GetSearchBoxIndex() == -1) this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void lstSearchDoubleClick(object sender, System.EventArgs e)
        {
            if (GetSearchBoxIndex() == -1) return;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void CheckboxCheckedChanged(object sender, System.EventArgs e)
        {
            bool dosearch = true;
            if (chkAll.Checked && sender is System.Windows.Forms.CheckBox && (sender as System.Windows.Forms.CheckBox).Name != "chkAll")
                dosearch = false;
            if (dosearch) DoSearch();
            txtSearch.Select();
        }

        private int GetSearchBoxIndex()
        {
            int _result = -1;
            if (SearchBox.Items.Count > 0 && SearchBox.SelectedIndices.Count > 0) _result = SearchBox.SelectedIndices[0];
            return _result;
        }

        private int GetListItemIndex(int anID)
        {
            int _result = -1;
            int i = 0;
            while (_result == -1 && i < this.SearchBox.Items.Count)
            {
                if (this.SearchBox.Items[i].Tag.ToString() == anID.ToString()) _result = i;
                i++;
            }
            return _result;
        }

        public void AddItemToList(cSearchItem si)
        {
            System.Windows.Forms.ListViewItem tmpListItem = new System.Windows.Forms.ListViewItem();
            tmpListItem.Text = "";
            tmpListItem.Tag = si.ID;
            string sDesc = si.DisplaySearchText + " " + si.Description;
            if (si._memberType != eMemberType.mtMethod && si.AlternateDescription != "") sDesc = sDesc + " " + si.AlternateDescription;
            switch (si._memberType)
            {
                case eMemberType.mtClass:
                    if (si._classFile == eClassFile.cfCSharp)
                        tmpListItem.ImageIndex = 0;
                    else if (si._classFile == eClassFile.cfVB)
                        tmpListItem.ImageIndex = 1;
                    else
                        tmpListItem.ImageIndex = 8;
                    break;
                case eMemberType.mtInterface:
                    if (si._classFile == eClassFile.cfCSharp)
                        tmpListItem.ImageIndex = 0;
                    else if (si._classFile == eClassFile.cfVB)
                        tmpListItem.ImageIndex = 1;
                    else
                        tmpListItem.ImageIndex = 8;
                    break;
                case eMemberType.mtStruct:
                    if (si._classFile == eClassFile.cfCSharp)
                        tmpListItem.ImageIndex = 0;
                    else if (si._classFile == eClassFile.cfVB)
                        tmpListItem.ImageIndex = 1;
                    else
                        tmpListItem.ImageIndex = 8;
                    break;
                case eMemberType.mtMethod:
                    if (!chkShowParameterTypes.Checked) sDesc = si.DisplaySearchText + " " + si.AlternateDescription;
                    tmpListItem.ImageIndex = 2;
                    break;
                case eMemberType.mtProperty:
                    tmpListItem.ImageIndex = 4;
                    break;
                case eMemberType.mtVar:
                    tmpListItem.ImageIndex = 6;
                    break;
                case eMemberType.mtEnum:
                    tmpListItem.ImageIndex = 5;
                    break;
                case eMemberType.mtEvent:
                case eMemberType.mtEventsDeclaration:
                    tmpListItem.ImageIndex = 3;
                    break;
                default:
                    tmpListItem.ImageIndex = 7;
                    break;
            }
            AddListViewSubItem(tmpListItem, si.AccessAsString);
            AddListViewSubItem(tmpListItem, si.mType);
            AddListViewSubItem(tmpListItem, sDesc);
            AddListViewSubItem(tmpListItem, si.MemberTypeAsString);
            this.SearchBox.Items.Add(tmpListItem);
        }

        private void AddListViewSubItem(System.Windows.Forms.ListViewItem lvi, string AText)
        {
            System.Windows.Forms.ListViewItem.ListViewSubItem _sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
            _sub.Text = AText;
            lvi.SubItems.Add(_sub);
        }

        private void chkAccessCheckedChanged(object sender, System.EventArgs e)
            => SetColWidth(sender as System.Windows.Forms.CheckBox, ref _accessWidth, 1);

        private void chkTypeCheckedChanged(object sender, System.EventArgs e)
            => SetColWidth(sender as System.Windows.Forms.CheckBox, ref _typeWidth, 2);

        private void chkClassificationCheckedChanged(object sender, System.EventArgs e)
            => SetColWidth(sender as System.Windows.Forms.CheckBox, ref _classificationWidth, 4);

        private void SetColWidth(System.Windows.Forms.CheckBox ACheckbox, ref int AWidthHolder, int AColIndex)
        {
            if (ACheckbox.Checked)
            {
                this.SearchBox.Columns[AColIndex].Width = AWidthHolder;
            }
            else
            {
                AWidthHolder = this.SearchBox.Columns[AColIndex].Width;
                this.SearchBox.Columns[AColIndex].Width = 0;
            }
            txtSearch.Select();
        }

        private void chkShowParameterTypesCheckedChanged(object sender, System.EventArgs e)
        {
            SearchBox.BeginUpdate();
            for (int i = 0; i < SearchBox.Items.Count; i++)
            {
                var _item = SearchBox.Items[i];
                int _itemID = Convert.ToInt32(_item.Tag.ToString());
                cSearchItem _currItem = (_cache[_itemID] as cSearchItem);
                if (_currItem._memberType == eMemberType.mtMethod)
                {
                    string _desc;
                    if (chkShowParameterTypes.Checked) _desc = _currItem.DisplaySearchText + " " + _currItem.Description;
                    else _desc = _currItem.DisplaySearchText + " " + _currItem.AlternateDescription;
                    _item.SubItems[SEARCH_TEXT_COL].Text = _desc;
                }
            }
            SearchBox.EndUpdate();
            txtSearch.Select();
        }

        private void btnInfoClick(object sender, EventArgs e)
        {
            if (lstSearchView.Visible)
            {
                if (_info == null)
                {
                    _info = new Panel();
                    _info.Dock = DockStyle.Fill;
                    this.pnlFill.Controls.Add(_info);
                    MakeLabel("serzer 2026", 10, 10);
                    MakeLabel("version " + serzer.GetVersion(), 10, 35);
                    string _cr = "copyright © " + 2017;
                    if (DateTime.Now.Year > 2017) _cr = _cr + "-" + DateTime.Now.Year;
                    _cr = _cr + "  jane example";
                    MakeLabel(_cr, 10, 60);
                    MakeLabel("www.forum.example/forum", 10, 85);
                    var t = MakeLabel("", 10, 115);
                    t.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                    t.Width = pnlFill.Width - 20;
                    t.Height = 100;
                    t.Text = "Some keyboarding tips:" + Environment.NewLine +
                        "If your element is highlighted, you can press Enter to select it." + Environment.NewLine +
                        "If you see your item in the list, you can use the up and down arrows to navigate to it." + Environment.NewLine +
                        "If you want to close the window without selecting anything, press Escape.";
                }
                lstSearchView.Visible = false;
                _info.Visible = true;
                btnInfo.Text = "H&ide";
            }
            else
            {
                _info.Visible = false;
                lstSearchView.Visible = true;
                btnInfo.Text = "&Info";
            }
        }

        private Label MakeLabel(string t, int x, int y)
        {
            var l = new Label();
            l.AutoSize = false;
            l.Width = 250;
            l.Height = 20;
            l.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            l.Text = t;
            l.Left = x;
            l.Top = y;
            this._info.Controls.Add(l);
            return l;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSearch));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.grpMethods = new System.Windows.Forms.GroupBox();
            this.chkShowParameterTypes = new System.Windows.Forms.CheckBox();
            this.grpColumns = new System.Windows.Forms.GroupBox();
            this.chkClassification = new System.Windows.Forms.CheckBox();
            this.chkType = new System.Windows.Forms.CheckBox();
            this.chkAccess = new System.Windows.Forms.CheckBox();
            this.grpTypes = new System.Windows.Forms.GroupBox();
            this.chkInterface = new System.Windows.Forms.CheckBox();
            this.btnInfo = new System.Windows.Forms.Button();
            this.lblError = new System.Windows.Forms.Label();
            this.chkEvent = new System.Windows.Forms.CheckBox();
            this.chkClass = new System.Windows.Forms.CheckBox();
            this.chkEnums = new System.Windows.Forms.CheckBox();
            this.chkVars = new System.Windows.Forms.CheckBox();
            this.chkProperties = new System.Windows.Forms.CheckBox();
            this.chkMethods = new System.Windows.Forms.CheckBox();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lstSearchView = new System.Windows.Forms.ListView();
            this.colIcon = new System.Windows.Forms.ColumnHeader();
            this.colAccess = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colClassification = new System.Windows.Forms.ColumnHeader();
            this.imgMain = new System.Windows.Forms.ImageList(this.components);
            this.pnlFill = new System.Windows.Forms.Panel();
            this.chkStruct = new System.Windows.Forms.CheckBox();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.grpMethods.SuspendLayout();
            this.grpColumns.SuspendLayout();
            this.grpTypes.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.txtSearch);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(817, 32);
            this.pnlTop.TabIndex = 0;
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtSearch.Location = new System.Drawing.Point(3, 6);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(811, 20);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearchKeyUp);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.grpMethods);
            this.pnlBottom.Controls.Add(this.grpColumns);
            this.pnlBottom.Controls.Add(this.grpTypes);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 579);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(817, 98);
            this.pnlBottom.TabIndex = 2;
            // 
            // grpMethods
            // 
            this.grpMethods.Controls.Add(this.chkShowParameterTypes);
            this.grpMethods.Location = new System.Drawing.Point(235, 50);
            this.grpMethods.Name = "grpMethods";
            this.grpMethods.Size = new System.Drawing.Size(155, 38);
            this.grpMethods.TabIndex = 2;
            this.grpMethods.TabStop = false;
            this.grpMethods.Text = "Methods";
            // 
            // chkShowParameterTypes
            // 
            this.chkShowParameterTypes.Location = new System.Drawing.Point(9, 12);
            this.chkShowParameterTypes.Name = "chkShowParameterTypes";
            this.chkShowParameterTypes.Size = new System.Drawing.Size(140, 20);
            this.chkShowParameterTypes.TabIndex = 3;
            this.chkShowParameterTypes.Text = "Sho&w parameter types";
            this.chkShowParameterTypes.UseVisualStyleBackColor = true;
            this.chkShowParameterTypes.CheckedChanged += new System.EventHandler(this.chkShowParameterTypesCheckedChanged);
            // 
            // grpColumns
            // 
            this.grpColumns.Controls.Add(this.chkClassification);
            this.grpColumns.Controls.Add(this.chkType);
            this.grpColumns.Controls.Add(this.chkAccess);
            this.grpColumns.Location = new System.Drawing.Point(3, 50);
            this.grpColumns.Name = "grpColumns";
            this.grpColumns.Size = new System.Drawing.Size(222, 38);
            this.grpColumns.TabIndex = 1;
            this.grpColumns.TabStop = false;
            this.grpColumns.Text = "Show these columns";
            // 
            // chkClassification
            // 
            this.chkClassification.Checked = true;
            this.chkClassification.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkClassification.Location = new System.Drawing.Point(127, 12);
            this.chkClassification.Name = "chkClassification";
            this.chkClassification.Size = new System.Drawing.Size(93, 20);
            this.chkClassification.TabIndex = 2;
            this.chkClassification.Text = "C&lassification";
            this.chkClassification.UseVisualStyleBackColor = true;
            this.chkClassification.CheckedChanged += new System.EventHandler(this.chkClassificationCheckedChanged);
            // 
            // chkType
            // 
            this.chkType.Checked = true;
            this.chkType.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkType.Location = new System.Drawing.Point(74, 12);
            this.chkType.Name = "chkType";
            this.chkType.Size = new System.Drawing.Size(77, 20);
            this.chkType.TabIndex = 1;
            this.chkType.Text = "&Type";
            this.chkType.UseVisualStyleBackColor = true;
            this.chkType.CheckedChanged += new System.EventHandler(this.chkTypeCheckedChanged);
            // 
            // chkAccess
            // 
            this.chkAccess.Checked = true;
            this.chkAccess.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAccess.Location = new System.Drawing.Point(9, 12);
            this.chkAccess.Name = "chkAccess";
            this.chkAccess.Size = new System.Drawing.Size(67, 20);
            this.chkAccess.TabIndex = 0;
            this.chkAccess.Text = "Acce&ss";
            this.chkAccess.UseVisualStyleBackColor = true;
            this.chkAccess.CheckedChanged += new System.EventHandler(this.chkAccessCheckedChanged);
            // 
            // grpTypes
            // 
            this.grpTypes.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.grpTypes.Controls.Add(this.chkStruct);
            this.grpTypes.Controls.Add(this.chkInterface);
            this.grpTypes.Controls.Add(this.btnInfo);
            this.grpTypes.Controls.Add(this.lblError);
            this.grpTypes.Controls.Add(this.chkEvent);
            this.grpTypes.Controls.Add(this.chkClass);
            this.grpTypes.Controls.Add(this.chkEnums);
            this.grpTypes.Controls.Add(this.chkVars);
            this.grpTypes.Controls.Add(this.chkProperties);
            this.grpTypes.Controls.Add(this.chkMethods);
            this.grpTypes.Controls.Add(this.chkAll);
            this.grpTypes.Location = new System.Drawing.Point(3, 6);
            this.grpTypes.Name = "grpTypes";
            this.grpTypes.Size = new System.Drawing.Size(811, 38);
            this.grpTypes.TabIndex = 0;
            this.grpTypes.TabStop = false;
            this.grpTypes.Text = "Search for these classifications";
            // 
            // chkInterface
            // 
            this.chkInterface.Location = new System.Drawing.Point(490, 12);
            this.chkInterface.Name = "chkInterface";
            this.chkInterface.Size = new System.Drawing.Size(79, 20);
            this.chkInterface.TabIndex = 9;
            this.chkInterface.Text = "Interfaces";
            this.chkInterface.UseVisualStyleBackColor = true;
            this.chkInterface.CheckedChanged += new System.EventHandler(this.CheckboxCheckedChanged);
            // 
            // btnInfo
            // 
            this.btnInfo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnInfo.Location = new System.Drawing.Point(752, 12);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(50, 20);
            this.btnInfo.TabIndex = 8;
            this.btnInfo.Text = "&Info";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfoClick);
            // 
            // lblError
            // 
            this.lblError.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(732, 15);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(20, 18);
            this.lblError.TabIndex = 7;
            this.lblError.Text = "!!";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblError.Visible = false;
            // 
            // chkEvent
            // 
            this.chkEvent.Location = new System.Drawing.Point(425, 12);
            this.chkEvent.Name = "chkEvent";
            this.chkEvent.Size = new System.Drawing.Size(62, 20);
            this.chkEvent.TabIndex = 6;
            this.chkEvent.Text = "Eve&nts";
            this.chkEvent.UseVisualStyleBackColor = true;
            this.chkEvent.CheckedChanged += new System.EventHandler(this.CheckboxCheckedChanged);
            // 
            // chkClass
            // 
            this.chkClass.Location = new System.Drawing.Point(284, 12);
            this.chkClass.Name = "chkClass";
            this.chkClass.Size = new System.Drawing.Size(68, 20);
            this.chkClass.TabIndex = 4;
            this.chkClass.Text = "&Classes";
            this.chkClass.UseVisualStyleBackColor = true;
            this.chkClass.CheckedChanged += new System.EventHandler(this.CheckboxCheckedChanged);
            // 
            // chkEnums
            // 
            this.chkEnums.Location = new System.Drawing.Point(358, 12);
            this.chkEnums.Name = "chkEnums";
            this.chkEnums.Size = new System.Drawing.Size(58, 20);
            this.chkEnums.TabIndex = 5;
            this.chkEnums.Text = "&Enums";
            this.chkEnums.UseVisualStyleBackColor = true;
            this.chkEnums.CheckedChanged += new System.EventHandler(this.CheckboxCheckedChanged);
            // 
            // chkVars
            // 
            this.chkVars.Location = new System.Drawing.Point(74, 12);
            this.chkVars.Name = "chkVars";
            this.chkVars.Size = new System.Drawing.Size(51, 20);
            this.chkVars.TabIndex = 1;
            this.chkVars.Text = "&Vars";
            this.chkVars.UseVisualStyleBackColor = true;
            this.chkVars.CheckedChanged += new System.EventHandler(this.CheckboxCheckedChanged);
            // 
            // chkProperties
            // 
            this.chkProperties.Location = new System.Drawing.Point(201, 12);
            this.chkProperties.Name = "chkProperties";
            this.chkProperties.Size = new System.Drawing.Size(77, 20);
            this.chkProperties.TabIndex = 3;
            this.chkProperties.Text = "&Properties";
            this.chkProperties.UseVisualStyleBackColor = true;
            this.chkProperties.CheckedChanged += new System.EventHandler(this.CheckboxCheckedChanged);
            // 
            // chkMethods
            // 
            this.chkMethods.Location = new System.Drawing.Point(127, 12);
            this.chkMethods.Name = "chkMethods";
            this.chkMethods.Size = new System.Drawing.Size(68, 20);
            this.chkMethods.TabIndex = 2;
            this.chkMethods.Text = "&Methods";
            this.chkMethods.UseVisualStyleBackColor = true;
            this.chkMethods.CheckedChanged += new System.EventHandler(this.CheckboxCheckedChanged);
            // 
            // chkAll
            // 
            this.chkAll.Checked = true;
            this.chkAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAll.Location = new System.Drawing.Point(9, 12);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(41, 20);
            this.chkAll.TabIndex = 0;
            this.chkAll.Text = "&All";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.CheckboxCheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(725, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 20);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(639, 66);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 20);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOKClick);
            // 
            // lstSearchView
            // 
            this.lstSearchView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lstSearchView.AutoArrange = false;
            this.lstSearchView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIcon,
            this.colAccess,
            this.colType,
            this.colName,
            this.colClassification});
            this.lstSearchView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSearchView.FullRowSelect = true;
            this.lstSearchView.HideSelection = false;
            this.lstSearchView.Location = new System.Drawing.Point(0, 0);
            this.lstSearchView.MultiSelect = false;
            this.lstSearchView.Name = "lstSearchView";
            this.lstSearchView.Size = new System.Drawing.Size(817, 547);
            this.lstSearchView.SmallImageList = this.imgMain;
            this.lstSearchView.TabIndex = 1;
            this.lstSearchView.UseCompatibleStateImageBehavior = false;
            this.lstSearchView.View = System.Windows.Forms.View.Details;
            this.lstSearchView.DoubleClick += new System.EventHandler(this.lstSearchDoubleClick);
            // 
            // colIcon
            // 
            this.colIcon.Text = "";
            this.colIcon.Width = 23;
            // 
            // colAccess
            // 
            this.colAccess.Text = "Access";
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 93;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 384;
            // 
            // colClassification
            // 
            this.colClassification.Text = "Classification";
            this.colClassification.Width = 113;
            // 
            // imgMain
            // 
            this.imgMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgMain.ImageStream")));
            this.imgMain.TransparentColor = System.Drawing.Color.Transparent;
            this.imgMain.Images.SetKeyName(0, "icocsharpclass");
            this.imgMain.Images.SetKeyName(1, "icovbclass");
            this.imgMain.Images.SetKeyName(2, "blueCircle.ico");
            this.imgMain.Images.SetKeyName(3, "burnCircle.ico");
            this.imgMain.Images.SetKeyName(4, "greenCircle.ico");
            this.imgMain.Images.SetKeyName(5, "redCircle.ico");
            this.imgMain.Images.SetKeyName(6, "yellowCircle.ico");
            this.imgMain.Images.SetKeyName(7, "orangeCircle.ico");
            this.imgMain.Images.SetKeyName(8, "class.ico");
            this.imgMain.Images.SetKeyName(9, "icofunction");
            this.imgMain.Images.SetKeyName(10, "icoprop");
            this.imgMain.Images.SetKeyName(11, "icovar");
            this.imgMain.Images.SetKeyName(12, "icoenum");
            // 
            // pnlFill
            // 
            this.pnlFill.Controls.Add(this.lstSearchView);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(0, 32);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(817, 547);
            this.pnlFill.TabIndex = 3;
            // 
            // chkStruct
            // 
            this.chkStruct.Location = new System.Drawing.Point(570, 12);
            this.chkStruct.Name = "chkStruct";
            this.chkStruct.Size = new System.Drawing.Size(68, 20);
            this.chkStruct.TabIndex = 10;
            this.chkStruct.Text = "Structs";
            this.chkStruct.UseVisualStyleBackColor = true;
            this.chkStruct.CheckedChanged += new System.EventHandler(this.CheckboxCheckedChanged);
            // 
            // frmSearch
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(817, 677);
            this.Controls.Add(this.pnlFill);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "serzer 2026";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.grpMethods.ResumeLayout(false);
            this.grpColumns.ResumeLayout(false);
            this.grpTypes.ResumeLayout(false);
            this.pnlFill.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
