using DevExpress.XtraTab;

namespace rental.Master
{
	partial class CustomerDetailsEdit
	{
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		/// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 元件設計工具產生的程式碼

		/// <summary> 
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.aMainTab = new DevExpress.XtraTab.XtraTabControl();
            this.aMembershipTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aMembershipGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aCourseTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aCourseGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aBookingTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aBookingGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aLockerTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aLockerGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aCouponTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aCouponGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aEventTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aEventGrid = new DevExpress.XtraGrid.GridControl();
            this.aEventGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).BeginInit();
            this.aMainTab.SuspendLayout();
            this.aMembershipTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aMembershipGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.aCourseTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aCourseGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.aBookingTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aBookingGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.aLockerTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aLockerGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.aCouponTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aCouponGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.aEventTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aEventGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aEventGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // aMainTab
            // 
            this.aMainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainTab.Location = new System.Drawing.Point(0, 0);
            this.aMainTab.Name = "aMainTab";
            this.aMainTab.SelectedTabPage = this.aMembershipTabPage;
            this.aMainTab.Size = new System.Drawing.Size(772, 334);
            this.aMainTab.TabIndex = 21;
            this.aMainTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.aMembershipTabPage,
            this.aCourseTabPage,
            this.aBookingTabPage,
            this.aLockerTabPage,
            this.aCouponTabPage,
            this.aEventTabPage});
            this.aMainTab.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.aMainTab_SelectedPageChanged);
            // 
            // aMembershipTabPage
            // 
            this.aMembershipTabPage.Controls.Add(this.aMembershipGrid);
            this.aMembershipTabPage.Name = "aMembershipTabPage";
            this.aMembershipTabPage.Size = new System.Drawing.Size(766, 305);
            this.aMembershipTabPage.Text = "已購買會籍";
            // 
            // aMembershipGrid
            // 
            this.aMembershipGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMembershipGrid.Location = new System.Drawing.Point(0, 0);
            this.aMembershipGrid.MainView = this.gridView1;
            this.aMembershipGrid.Name = "aMembershipGrid";
            this.aMembershipGrid.Size = new System.Drawing.Size(766, 305);
            this.aMembershipGrid.TabIndex = 0;
            this.aMembershipGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.aMembershipGrid;
            this.gridView1.Name = "gridView1";
            // 
            // aCourseTabPage
            // 
            this.aCourseTabPage.Controls.Add(this.aCourseGrid);
            this.aCourseTabPage.Name = "aCourseTabPage";
            this.aCourseTabPage.Size = new System.Drawing.Size(766, 305);
            this.aCourseTabPage.Text = "已購買課程";
            // 
            // aCourseGrid
            // 
            this.aCourseGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aCourseGrid.Location = new System.Drawing.Point(0, 0);
            this.aCourseGrid.MainView = this.gridView2;
            this.aCourseGrid.Name = "aCourseGrid";
            this.aCourseGrid.Size = new System.Drawing.Size(766, 305);
            this.aCourseGrid.TabIndex = 1;
            this.aCourseGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.aCourseGrid;
            this.gridView2.Name = "gridView2";
            // 
            // aBookingTabPage
            // 
            this.aBookingTabPage.Controls.Add(this.aBookingGrid);
            this.aBookingTabPage.Name = "aBookingTabPage";
            this.aBookingTabPage.Size = new System.Drawing.Size(766, 305);
            this.aBookingTabPage.Text = "已預約課程";
            // 
            // aBookingGrid
            // 
            this.aBookingGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aBookingGrid.Location = new System.Drawing.Point(0, 0);
            this.aBookingGrid.MainView = this.gridView3;
            this.aBookingGrid.Name = "aBookingGrid";
            this.aBookingGrid.Size = new System.Drawing.Size(766, 305);
            this.aBookingGrid.TabIndex = 1;
            this.aBookingGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView3});
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.aBookingGrid;
            this.gridView3.Name = "gridView3";
            // 
            // aLockerTabPage
            // 
            this.aLockerTabPage.Controls.Add(this.aLockerGrid);
            this.aLockerTabPage.Name = "aLockerTabPage";
            this.aLockerTabPage.Size = new System.Drawing.Size(766, 305);
            this.aLockerTabPage.Text = "已租用儲物櫃";
            // 
            // aLockerGrid
            // 
            this.aLockerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aLockerGrid.Location = new System.Drawing.Point(0, 0);
            this.aLockerGrid.MainView = this.gridView4;
            this.aLockerGrid.Name = "aLockerGrid";
            this.aLockerGrid.Size = new System.Drawing.Size(766, 305);
            this.aLockerGrid.TabIndex = 1;
            this.aLockerGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView4});
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.aLockerGrid;
            this.gridView4.Name = "gridView4";
            // 
            // aCouponTabPage
            // 
            this.aCouponTabPage.Controls.Add(this.aCouponGrid);
            this.aCouponTabPage.Name = "aCouponTabPage";
            this.aCouponTabPage.Size = new System.Drawing.Size(766, 305);
            this.aCouponTabPage.Text = "已購買 Coupon";
            // 
            // aCouponGrid
            // 
            this.aCouponGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aCouponGrid.Location = new System.Drawing.Point(0, 0);
            this.aCouponGrid.MainView = this.gridView5;
            this.aCouponGrid.Name = "aCouponGrid";
            this.aCouponGrid.Size = new System.Drawing.Size(766, 305);
            this.aCouponGrid.TabIndex = 1;
            this.aCouponGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView5});
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.aCouponGrid;
            this.gridView5.Name = "gridView5";
            // 
            // aEventTabPage
            // 
            this.aEventTabPage.Controls.Add(this.aEventGrid);
            this.aEventTabPage.Name = "aEventTabPage";
            this.aEventTabPage.Size = new System.Drawing.Size(766, 305);
            this.aEventTabPage.Text = "事件記錄";
            // 
            // aEventGrid
            // 
            this.aEventGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aEventGrid.Location = new System.Drawing.Point(0, 0);
            this.aEventGrid.MainView = this.aEventGridView;
            this.aEventGrid.Name = "aEventGrid";
            this.aEventGrid.Size = new System.Drawing.Size(766, 305);
            this.aEventGrid.TabIndex = 2;
            this.aEventGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aEventGridView});
            // 
            // aEventGridView
            // 
            this.aEventGridView.GridControl = this.aEventGrid;
            this.aEventGridView.Name = "aEventGridView";
            // 
            // CustomerDetailsEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainTab);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CustomerDetailsEdit";
            this.Size = new System.Drawing.Size(772, 334);
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).EndInit();
            this.aMainTab.ResumeLayout(false);
            this.aMembershipTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aMembershipGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.aCourseTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aCourseGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.aBookingTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aBookingGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.aLockerTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aLockerGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.aCouponTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aCouponGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.aEventTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aEventGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aEventGridView)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
		private XtraTabControl aMainTab;
		private XtraTabPage aMembershipTabPage;
		private XtraTabPage aCourseTabPage;
		private XtraTabPage aLockerTabPage;
		private XtraTabPage aBookingTabPage;
        private DevExpress.XtraGrid.GridControl aMembershipGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.GridControl aCourseGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.GridControl aBookingGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.GridControl aLockerGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraTab.XtraTabPage aCouponTabPage;
        private DevExpress.XtraGrid.GridControl aCouponGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private XtraTabPage aEventTabPage;
        private DevExpress.XtraGrid.GridControl aEventGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView aEventGridView;
    }
}
