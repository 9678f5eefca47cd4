/*
 * Lays out one LinkLabel per non-blank entry of the LinkItem array in a single row, drawing the
 * entry that matches SelectText in bold orange and the rest in regular blue. InitData rebuilds the
 * row on Load, on every LinkItem assignment and whenever ItemRefresh is set to true. A click
 * stores the clicked text as the selection, restyles every child link so only the clicked one is
 * highlighted, then raises LinkClicked. Because the rebuild reads the stored selection, setting
 * SelectText before assigning LinkItem decides which link starts highlighted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LinkListCtrl
{
    /// <summary>
    /// LystLink控件
    /// </summary>
    [Description("LinkList控件")]
    [DefaultEvent("LinkClicked"), DefaultProperty("LinkItem")]
    public partial class LinkListCtrl : UserControl
    {
        private string _SelectText;
        [Category("自定义属性"), Description("选择Link的Text")]
        public string SelectText
        {
            get { return _SelectText; }
            // Assigning here does not restyle existing links; the highlight changes only when
            // InitData runs again.
            set { _SelectText = value; }
        }

        private string[] _LinkItem;
        [Category("自定义属性"), Description("Link的Item")]
        public string[] LinkItem
        {
            get { return _LinkItem; }
            set 
            {
                _LinkItem = value;
                // Every assignment rebuilds the row, and null leaves the control with no links.
                InitData();
            }
        }

        private bool _ItemRefresh;
        [Category("自定义属性"), Description("Link的ItemRefresh")]
        public bool ItemRefresh
        {
            get { return _ItemRefresh; }
            set 
            { 
                _ItemRefresh = value;
                // Setting false only stores the flag, while setting true rebuilds each time, even
                // if the flag was already true.
                if (value)
                    InitData();
            }
        }

        #region 声明事件
        /// <summary>
        /// This nested type hides System.EventHandler inside the class, so LinkClicked uses this
        /// delegate.
        /// </summary>
        public  delegate void EventHandler(object sender, EventArgs e);//声明该自定义事件的委托类型
        /// <summary>
        /// Link选择事件。
        /// </summary>
        [Category("自定义事件"), Description("Link选择事件")]
        public event EventHandler LinkClicked;
        #endregion

        public LinkListCtrl()
        {
            InitializeComponent();
        }

        #region 事件
       private void LinkListCtrl_Load(object sender, EventArgs e)
        {
            InitData();
        }
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // The handler is attached only in InitData, so the sender is one of the links built
            // there.
            LinkLabel lbl = (LinkLabel)sender;
            _SelectText = lbl.Text;

            foreach (Control control in this.Controls)
            {
                if (control is LinkLabel link)
                {
                    // Each link owns the font set on it; dispose the one that a new font replaces.
                    Font oldFont = link.Font;
                    // Names come from the item index, so matching by Name picks the clicked link
                    // even when two items have the same text.
                    if (link.Name == lbl.Name)
                    {
                        link.LinkColor = Color.FromArgb(235, 97, 0);
                        link.ActiveLinkColor = Color.FromArgb(235, 97, 0);
                        link.Font = new Font(this.Font, FontStyle.Bold);  
                    }
                    else
                    {
                        link.LinkColor = Color.Blue;
                        link.ActiveLinkColor = Color.Blue;
                        link.Font = new Font(this.Font,FontStyle.Regular);  
                    }
                    if (link.Font != oldFont)
                        oldFont.Dispose();
                }
            }

            // Copying to a local means a handler removed between the check and the call cannot
            // leave a null to invoke.
            EventHandler handler = this.LinkClicked;
            if (handler != null)
            {
                // Subscribers receive the clicked LinkLabel as sender, not this control.
                handler(sender, e);
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            ClearControl();//先清楚数据
            ClearControl();
            if (_LinkItem != null)
            {
                if (_LinkItem.Length > 0)
                {
                    // -1 marks that no link has been placed yet, so the first link starts at Left
                    // 0.
                    int PreRight = -1;
                    LinkLabel LinkLabelObj;
                    for (int i = 0; i < _LinkItem.Length; i++)
                    {
                        // Skipped entries still use up their index, so items {"A", " ", "B"} give
                        // lnkLable0 and lnkLable2.
                        if (_LinkItem[i].Trim() != "")
                        {
                            LinkLabelObj = new LinkLabel();
                            LinkLabelObj.Name = "lnkLable" + i.ToString();
                            // The item is trimmed before the comparison, so " Home " matches a
                            // SelectText of "Home", and case must match.
                            if (_LinkItem[i].Trim() == _SelectText)
                            {
                                LinkLabelObj.LinkColor = Color.FromArgb(235, 97, 0);
                                LinkLabelObj.ActiveLinkColor = Color.FromArgb(235, 97, 0);
                                LinkLabelObj.Font = new Font(this.Font, FontStyle.Bold);                                
                            }
                            else 
                            {
                                LinkLabelObj.LinkColor = Color.Blue;
                                LinkLabelObj.ActiveLinkColor = Color.Blue;
                                LinkLabelObj.Font = new Font(this.Font, FontStyle.Regular);
                            }                           
                            LinkLabelObj.Text = _LinkItem[i].Trim();
                            LinkLabelObj.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);
                            LinkLabelObj.AutoSize = true;
                            // Setting Parent adds the label to Controls, where the click handler
                            // and ClearControl find it.
                            LinkLabelObj.Parent = this;
                            LinkLabelObj.Top = 0;
                            if (PreRight == -1)
                            {
                                LinkLabelObj.Left = 0;
                            }
                            else 
                            {
                                // Example: a first link whose Right is 40 puts the next one at
                                // Left 50, a 10-pixel gap.
                                LinkLabelObj.Left = PreRight+10 ;
                            }
                            PreRight = LinkLabelObj.Right;
                        }
                    }
                }
            }
            // The control then grows or shrinks to fit the row of links.
            this.AutoSize = true;
        }

        /// <summary>
        /// 清除控件
        /// </summary>
        private void ClearControl()
        {
            // The loop runs backwards because disposing a child removes it from Controls, which
            // would shift the indices still to visit; children that are not LinkLabels stay.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                Control control = this.Controls[i];
                if (control is LinkLabel)
                {
                    control.Dispose();
                }
            }
        }
        #endregion
    }
}
