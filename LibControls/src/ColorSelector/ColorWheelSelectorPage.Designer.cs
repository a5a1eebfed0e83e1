namespace LibControls.ColorSelector
{
    partial class ColorWheelSelectorPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.m_RedSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.m_GreenSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.m_BlueSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.m_RGBTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.m_HSBTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.m_BrightnessSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.m_SaturationSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.m_HueSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.m_RedColorTrackBar = new LibControls.ColorSelector.ColorTrackBar();
            this.m_GreenColorTrackBar = new LibControls.ColorSelector.ColorTrackBar();
            this.m_BlueColorTrackBar = new LibControls.ColorSelector.ColorTrackBar();
            this.m_ColorWheelControl = new LibControls.ColorSelector.ColorWheelControl();
            this.m_BrightnessColorTrackBar = new LibControls.ColorSelector.ColorTrackBar();
            this.m_ColorWheelSelectorPageBindingSource = new System.Windows.Forms.BindingSource( this.components );
            ( ( System.ComponentModel.ISupportInitialize )( this.m_RedSpinEdit.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_GreenSpinEdit.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_BlueSpinEdit.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_RGBTextEdit.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_HSBTextEdit.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_BrightnessSpinEdit.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_SaturationSpinEdit.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_HueSpinEdit.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.groupControl1 ) ).BeginInit();
            this.groupControl1.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.groupControl2 ) ).BeginInit();
            this.groupControl2.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_RedColorTrackBar.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_GreenColorTrackBar.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_BlueColorTrackBar.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_BrightnessColorTrackBar.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_ColorWheelSelectorPageBindingSource ) ).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point( 15, 205 );
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size( 19, 13 );
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Red";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point( 15, 231 );
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size( 29, 13 );
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "Green";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point( 15, 257 );
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size( 20, 13 );
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "Blue";
            // 
            // m_RedSpinEdit
            // 
            this.m_RedSpinEdit.EditValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
            this.m_RedSpinEdit.Location = new System.Drawing.Point( 49, 202 );
            this.m_RedSpinEdit.Name = "m_RedSpinEdit";
            this.m_RedSpinEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.m_RedSpinEdit.Properties.IsFloatValue = false;
            this.m_RedSpinEdit.Properties.Mask.EditMask = "N00";
            this.m_RedSpinEdit.Properties.MaxValue = new decimal( new int[] {
            255,
            0,
            0,
            0} );
            this.m_RedSpinEdit.Properties.ValidateOnEnterKey = true;
            this.m_RedSpinEdit.Size = new System.Drawing.Size( 70, 20 );
            this.m_RedSpinEdit.TabIndex = 7;
            this.m_RedSpinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.m_RedSpinEdit_EditValueChanging );
            // 
            // m_GreenSpinEdit
            // 
            this.m_GreenSpinEdit.EditValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
            this.m_GreenSpinEdit.Location = new System.Drawing.Point( 49, 228 );
            this.m_GreenSpinEdit.Name = "m_GreenSpinEdit";
            this.m_GreenSpinEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.m_GreenSpinEdit.Properties.IsFloatValue = false;
            this.m_GreenSpinEdit.Properties.Mask.EditMask = "N00";
            this.m_GreenSpinEdit.Properties.MaxValue = new decimal( new int[] {
            255,
            0,
            0,
            0} );
            this.m_GreenSpinEdit.Properties.ValidateOnEnterKey = true;
            this.m_GreenSpinEdit.Size = new System.Drawing.Size( 70, 20 );
            this.m_GreenSpinEdit.TabIndex = 8;
            this.m_GreenSpinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.m_GreenSpinEdit_EditValueChanging );
            // 
            // m_BlueSpinEdit
            // 
            this.m_BlueSpinEdit.EditValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
            this.m_BlueSpinEdit.Location = new System.Drawing.Point( 49, 254 );
            this.m_BlueSpinEdit.Name = "m_BlueSpinEdit";
            this.m_BlueSpinEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.m_BlueSpinEdit.Properties.IsFloatValue = false;
            this.m_BlueSpinEdit.Properties.Mask.EditMask = "N00";
            this.m_BlueSpinEdit.Properties.MaxValue = new decimal( new int[] {
            255,
            0,
            0,
            0} );
            this.m_BlueSpinEdit.Properties.ValidateOnEnterKey = true;
            this.m_BlueSpinEdit.Size = new System.Drawing.Size( 70, 20 );
            this.m_BlueSpinEdit.TabIndex = 9;
            this.m_BlueSpinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.m_BlueSpinEdit_EditValueChanging );
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point( 15, 283 );
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size( 20, 13 );
            this.labelControl4.TabIndex = 10;
            this.labelControl4.Text = "RGB";
            // 
            // m_RGBTextEdit
            // 
            this.m_RGBTextEdit.Location = new System.Drawing.Point( 49, 280 );
            this.m_RGBTextEdit.Name = "m_RGBTextEdit";
            this.m_RGBTextEdit.Size = new System.Drawing.Size( 70, 20 );
            this.m_RGBTextEdit.TabIndex = 11;
            this.m_RGBTextEdit.EditValueChanged += new System.EventHandler( this.m_RGBTextEdit_EditValueChanged );
            // 
            // m_HSBTextEdit
            // 
            this.m_HSBTextEdit.Location = new System.Drawing.Point( 77, 280 );
            this.m_HSBTextEdit.Name = "m_HSBTextEdit";
            this.m_HSBTextEdit.Size = new System.Drawing.Size( 83, 20 );
            this.m_HSBTextEdit.TabIndex = 19;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point( 19, 283 );
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size( 19, 13 );
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "HSB";
            // 
            // m_BrightnessSpinEdit
            // 
            this.m_BrightnessSpinEdit.EditValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
            this.m_BrightnessSpinEdit.Location = new System.Drawing.Point( 77, 254 );
            this.m_BrightnessSpinEdit.Name = "m_BrightnessSpinEdit";
            this.m_BrightnessSpinEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.m_BrightnessSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.m_BrightnessSpinEdit.Properties.IsFloatValue = false;
            this.m_BrightnessSpinEdit.Properties.Mask.EditMask = "N00";
            this.m_BrightnessSpinEdit.Properties.MaxValue = new decimal( new int[] {
            100,
            0,
            0,
            0} );
            this.m_BrightnessSpinEdit.Properties.ValidateOnEnterKey = true;
            this.m_BrightnessSpinEdit.Size = new System.Drawing.Size( 83, 20 );
            this.m_BrightnessSpinEdit.TabIndex = 17;
            this.m_BrightnessSpinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.m_BrightnessSpinEdit_EditValueChanging );
            // 
            // m_SaturationSpinEdit
            // 
            this.m_SaturationSpinEdit.EditValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
            this.m_SaturationSpinEdit.Location = new System.Drawing.Point( 77, 228 );
            this.m_SaturationSpinEdit.Name = "m_SaturationSpinEdit";
            this.m_SaturationSpinEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.m_SaturationSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.m_SaturationSpinEdit.Properties.IsFloatValue = false;
            this.m_SaturationSpinEdit.Properties.Mask.EditMask = "N00";
            this.m_SaturationSpinEdit.Properties.MaxValue = new decimal( new int[] {
            100,
            0,
            0,
            0} );
            this.m_SaturationSpinEdit.Properties.ValidateOnEnterKey = true;
            this.m_SaturationSpinEdit.Size = new System.Drawing.Size( 83, 20 );
            this.m_SaturationSpinEdit.TabIndex = 16;
            this.m_SaturationSpinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.m_SaturationSpinEdit_EditValueChanging );
            // 
            // m_HueSpinEdit
            // 
            this.m_HueSpinEdit.EditValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
            this.m_HueSpinEdit.Location = new System.Drawing.Point( 77, 202 );
            this.m_HueSpinEdit.Name = "m_HueSpinEdit";
            this.m_HueSpinEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.m_HueSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.m_HueSpinEdit.Properties.IsFloatValue = false;
            this.m_HueSpinEdit.Properties.Mask.EditMask = "N00";
            this.m_HueSpinEdit.Properties.MaxValue = new decimal( new int[] {
            360,
            0,
            0,
            0} );
            this.m_HueSpinEdit.Properties.ValidateOnEnterKey = true;
            this.m_HueSpinEdit.Size = new System.Drawing.Size( 83, 20 );
            this.m_HueSpinEdit.TabIndex = 15;
            this.m_HueSpinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.m_HueSpinEdit_EditValueChanging );
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point( 19, 257 );
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size( 50, 13 );
            this.labelControl6.TabIndex = 14;
            this.labelControl6.Text = "Brightness";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point( 19, 231 );
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size( 50, 13 );
            this.labelControl7.TabIndex = 13;
            this.labelControl7.Text = "Saturation";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point( 19, 205 );
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size( 19, 13 );
            this.labelControl8.TabIndex = 12;
            this.labelControl8.Text = "Hue";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add( this.m_ColorWheelControl );
            this.groupControl1.Controls.Add( this.m_BrightnessColorTrackBar );
            this.groupControl1.Controls.Add( this.labelControl8 );
            this.groupControl1.Controls.Add( this.m_HSBTextEdit );
            this.groupControl1.Controls.Add( this.labelControl7 );
            this.groupControl1.Controls.Add( this.labelControl5 );
            this.groupControl1.Controls.Add( this.labelControl6 );
            this.groupControl1.Controls.Add( this.m_BrightnessSpinEdit );
            this.groupControl1.Controls.Add( this.m_HueSpinEdit );
            this.groupControl1.Controls.Add( this.m_SaturationSpinEdit );
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl1.Location = new System.Drawing.Point( 0, 0 );
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size( 240, 320 );
            this.groupControl1.TabIndex = 21;
            this.groupControl1.Text = " HSB Color";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add( this.m_RedColorTrackBar );
            this.groupControl2.Controls.Add( this.m_GreenColorTrackBar );
            this.groupControl2.Controls.Add( this.m_RGBTextEdit );
            this.groupControl2.Controls.Add( this.m_BlueColorTrackBar );
            this.groupControl2.Controls.Add( this.labelControl4 );
            this.groupControl2.Controls.Add( this.labelControl1 );
            this.groupControl2.Controls.Add( this.m_BlueSpinEdit );
            this.groupControl2.Controls.Add( this.labelControl2 );
            this.groupControl2.Controls.Add( this.m_GreenSpinEdit );
            this.groupControl2.Controls.Add( this.labelControl3 );
            this.groupControl2.Controls.Add( this.m_RedSpinEdit );
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point( 240, 0 );
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size( 133, 320 );
            this.groupControl2.TabIndex = 22;
            this.groupControl2.Text = " RGB Color";
            // 
            // m_RedColorTrackBar
            // 
            this.m_RedColorTrackBar.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
                        | System.Windows.Forms.AnchorStyles.Right ) );
            this.m_RedColorTrackBar.Color = System.Drawing.Color.Red;
            this.m_RedColorTrackBar.ColorComponentEnum = LibControls.ColorSelector.ColorComponentEnum.Red;
            this.m_RedColorTrackBar.EditValue = null;
            this.m_RedColorTrackBar.Location = new System.Drawing.Point( 15, 32 );
            this.m_RedColorTrackBar.Name = "m_RedColorTrackBar";
            this.m_RedColorTrackBar.Properties.LargeChange = 15;
            this.m_RedColorTrackBar.Properties.Maximum = 255;
            this.m_RedColorTrackBar.Properties.SmallChange = 5;
            this.m_RedColorTrackBar.Properties.TickFrequency = 15;
            this.m_RedColorTrackBar.Size = new System.Drawing.Size( 104, 45 );
            this.m_RedColorTrackBar.TabIndex = 1;
            this.m_RedColorTrackBar.TrackBarValue = 255;
            this.m_RedColorTrackBar.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.m_RedColorTrackBar_EditValueChanging );
            // 
            // m_GreenColorTrackBar
            // 
            this.m_GreenColorTrackBar.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
                        | System.Windows.Forms.AnchorStyles.Right ) );
            this.m_GreenColorTrackBar.Color = System.Drawing.Color.Lime;
            this.m_GreenColorTrackBar.ColorComponentEnum = LibControls.ColorSelector.ColorComponentEnum.Green;
            this.m_GreenColorTrackBar.EditValue = null;
            this.m_GreenColorTrackBar.Location = new System.Drawing.Point( 15, 83 );
            this.m_GreenColorTrackBar.Name = "m_GreenColorTrackBar";
            this.m_GreenColorTrackBar.Properties.LargeChange = 15;
            this.m_GreenColorTrackBar.Properties.Maximum = 255;
            this.m_GreenColorTrackBar.Properties.SmallChange = 5;
            this.m_GreenColorTrackBar.Properties.TickFrequency = 15;
            this.m_GreenColorTrackBar.Size = new System.Drawing.Size( 104, 45 );
            this.m_GreenColorTrackBar.TabIndex = 2;
            this.m_GreenColorTrackBar.TrackBarValue = 255;
            this.m_GreenColorTrackBar.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.m_GreenColorTrackBar_EditValueChanging );
            // 
            // m_BlueColorTrackBar
            // 
            this.m_BlueColorTrackBar.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
                        | System.Windows.Forms.AnchorStyles.Right ) );
            this.m_BlueColorTrackBar.Color = System.Drawing.Color.Blue;
            this.m_BlueColorTrackBar.ColorComponentEnum = LibControls.ColorSelector.ColorComponentEnum.Blue;
            this.m_BlueColorTrackBar.EditValue = null;
            this.m_BlueColorTrackBar.Location = new System.Drawing.Point( 15, 134 );
            this.m_BlueColorTrackBar.Name = "m_BlueColorTrackBar";
            this.m_BlueColorTrackBar.Properties.LargeChange = 15;
            this.m_BlueColorTrackBar.Properties.Maximum = 255;
            this.m_BlueColorTrackBar.Properties.SmallChange = 5;
            this.m_BlueColorTrackBar.Properties.TickFrequency = 15;
            this.m_BlueColorTrackBar.Size = new System.Drawing.Size( 104, 45 );
            this.m_BlueColorTrackBar.TabIndex = 3;
            this.m_BlueColorTrackBar.TrackBarValue = 255;
            this.m_BlueColorTrackBar.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.m_BlueColorTrackBar_EditValueChanging );
            // 
            // m_ColorWheelControl
            // 
            this.m_ColorWheelControl.BackColor = System.Drawing.Color.Transparent;
            this.m_ColorWheelControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_ColorWheelControl.ForeColor = System.Drawing.Color.Transparent;
            this.m_ColorWheelControl.Location = new System.Drawing.Point( 12, 28 );
            this.m_ColorWheelControl.Name = "m_ColorWheelControl";
            this.m_ColorWheelControl.Size = new System.Drawing.Size( 160, 160 );
            this.m_ColorWheelControl.TabIndex = 0;
            this.m_ColorWheelControl.ColorChanged += new System.EventHandler( this.m_ColorWheelControl_ColorChanged );
            // 
            // m_BrightnessColorTrackBar
            // 
            this.m_BrightnessColorTrackBar.Color = System.Drawing.Color.White;
            this.m_BrightnessColorTrackBar.ColorComponentEnum = LibControls.ColorSelector.ColorComponentEnum.Brightness;
            this.m_BrightnessColorTrackBar.EditValue = null;
            this.m_BrightnessColorTrackBar.Location = new System.Drawing.Point( 178, 28 );
            this.m_BrightnessColorTrackBar.Name = "m_BrightnessColorTrackBar";
            this.m_BrightnessColorTrackBar.Properties.Maximum = 100;
            this.m_BrightnessColorTrackBar.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.m_BrightnessColorTrackBar.Properties.TickFrequency = 10;
            this.m_BrightnessColorTrackBar.Properties.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.m_BrightnessColorTrackBar.Size = new System.Drawing.Size( 45, 272 );
            this.m_BrightnessColorTrackBar.TabIndex = 20;
            this.m_BrightnessColorTrackBar.TrackBarValue = 0;
            this.m_BrightnessColorTrackBar.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.m_BrughtnessColorTrackBar_EditValueChanging );
            // 
            // m_ColorWheelSelectorPageBindingSource
            // 
            this.m_ColorWheelSelectorPageBindingSource.DataSource = typeof( LibControls.ColorSelector.ColorWheelSelectorPage );
            // 
            // ColorWheelSelectorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.groupControl2 );
            this.Controls.Add( this.groupControl1 );
            this.Name = "ColorWheelSelectorPage";
            this.Size = new System.Drawing.Size( 373, 320 );
            ( ( System.ComponentModel.ISupportInitialize )( this.m_RedSpinEdit.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_GreenSpinEdit.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_BlueSpinEdit.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_RGBTextEdit.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_HSBTextEdit.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_BrightnessSpinEdit.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_SaturationSpinEdit.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_HueSpinEdit.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.groupControl1 ) ).EndInit();
            this.groupControl1.ResumeLayout( false );
            this.groupControl1.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.groupControl2 ) ).EndInit();
            this.groupControl2.ResumeLayout( false );
            this.groupControl2.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_RedColorTrackBar.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_GreenColorTrackBar.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_BlueColorTrackBar.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_BrightnessColorTrackBar.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.m_ColorWheelSelectorPageBindingSource ) ).EndInit();
            this.ResumeLayout( false );
        }

        #endregion

        private LibControls.ColorSelector.ColorWheelControl m_ColorWheelControl;
        private LibControls.ColorSelector.ColorTrackBar m_RedColorTrackBar;
        private LibControls.ColorSelector.ColorTrackBar m_GreenColorTrackBar;
        private LibControls.ColorSelector.ColorTrackBar m_BlueColorTrackBar;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit m_RedSpinEdit;
        private DevExpress.XtraEditors.SpinEdit m_GreenSpinEdit;
        private DevExpress.XtraEditors.SpinEdit m_BlueSpinEdit;
        private System.Windows.Forms.BindingSource m_ColorWheelSelectorPageBindingSource;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit m_RGBTextEdit;
        private DevExpress.XtraEditors.TextEdit m_HSBTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit m_BrightnessSpinEdit;
        private DevExpress.XtraEditors.SpinEdit m_SaturationSpinEdit;
        private DevExpress.XtraEditors.SpinEdit m_HueSpinEdit;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private LibControls.ColorSelector.ColorTrackBar m_BrightnessColorTrackBar;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
    }
}
