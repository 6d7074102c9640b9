namespace Visual_Studio_MRU_Editor
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox_Versiones = new System.Windows.Forms.ComboBox();
            this.listView_Proyectos = new System.Windows.Forms.ListView();
            this.columnHeader_Proyecto = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Ruta = new System.Windows.Forms.ColumnHeader();
            this.button_Agregar = new System.Windows.Forms.Button();
            this.button_Eliminar = new System.Windows.Forms.Button();
            this.button_Eliminar_Todos = new System.Windows.Forms.Button();
            this.button_Eliminar_Huerfanos = new System.Windows.Forms.Button();
            this.openFileDialog_Proyecto = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // comboBox_Versiones
            // 
            this.comboBox_Versiones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_Versiones.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Versiones.FormattingEnabled = true;
            this.comboBox_Versiones.Location = new System.Drawing.Point(12, 12);
            this.comboBox_Versiones.Name = "comboBox_Versiones";
            this.comboBox_Versiones.Size = new System.Drawing.Size(560, 21);
            this.comboBox_Versiones.TabIndex = 0;
            this.comboBox_Versiones.SelectedIndexChanged += new System.EventHandler(this.comboBox_Versiones_SelectedIndexChanged);
            // 
            // listView_Proyectos
            // 
            this.listView_Proyectos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_Proyectos.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Proyecto,
            this.columnHeader_Ruta});
            this.listView_Proyectos.FullRowSelect = true;
            this.listView_Proyectos.HideSelection = false;
            this.listView_Proyectos.Location = new System.Drawing.Point(12, 39);
            this.listView_Proyectos.MultiSelect = false;
            this.listView_Proyectos.Name = "listView_Proyectos";
            this.listView_Proyectos.Size = new System.Drawing.Size(560, 282);
            this.listView_Proyectos.TabIndex = 1;
            this.listView_Proyectos.UseCompatibleStateImageBehavior = false;
            this.listView_Proyectos.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader_Proyecto
            // 
            this.columnHeader_Proyecto.Text = "Project";
            this.columnHeader_Proyecto.Width = 160;
            // 
            // columnHeader_Ruta
            // 
            this.columnHeader_Ruta.Text = "Path";
            this.columnHeader_Ruta.Width = 390;
            // 
            // button_Agregar
            // 
            this.button_Agregar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Agregar.Location = new System.Drawing.Point(12, 327);
            this.button_Agregar.Name = "button_Agregar";
            this.button_Agregar.Size = new System.Drawing.Size(100, 23);
            this.button_Agregar.TabIndex = 2;
            this.button_Agregar.Text = "Add...";
            this.button_Agregar.UseVisualStyleBackColor = true;
            this.button_Agregar.Click += new System.EventHandler(this.button_Agregar_Click);
            // 
            // button_Eliminar
            // 
            this.button_Eliminar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Eliminar.Location = new System.Drawing.Point(118, 327);
            this.button_Eliminar.Name = "button_Eliminar";
            this.button_Eliminar.Size = new System.Drawing.Size(100, 23);
            this.button_Eliminar.TabIndex = 3;
            this.button_Eliminar.Text = "Delete";
            this.button_Eliminar.UseVisualStyleBackColor = true;
            this.button_Eliminar.Click += new System.EventHandler(this.button_Eliminar_Click);
            // 
            // button_Eliminar_Todos
            // 
            this.button_Eliminar_Todos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Eliminar_Todos.Location = new System.Drawing.Point(224, 327);
            this.button_Eliminar_Todos.Name = "button_Eliminar_Todos";
            this.button_Eliminar_Todos.Size = new System.Drawing.Size(100, 23);
            this.button_Eliminar_Todos.TabIndex = 4;
            this.button_Eliminar_Todos.Text = "Delete all";
            this.button_Eliminar_Todos.UseVisualStyleBackColor = true;
            this.button_Eliminar_Todos.Click += new System.EventHandler(this.button_Eliminar_Todos_Click);
            // 
            // button_Eliminar_Huerfanos
            // 
            this.button_Eliminar_Huerfanos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Eliminar_Huerfanos.Location = new System.Drawing.Point(330, 327);
            this.button_Eliminar_Huerfanos.Name = "button_Eliminar_Huerfanos";
            this.button_Eliminar_Huerfanos.Size = new System.Drawing.Size(100, 23);
            this.button_Eliminar_Huerfanos.TabIndex = 5;
            this.button_Eliminar_Huerfanos.Text = "Delete orphans";
            this.button_Eliminar_Huerfanos.UseVisualStyleBackColor = true;
            this.button_Eliminar_Huerfanos.Click += new System.EventHandler(this.button_Eliminar_Huerfanos_Click);
            // 
            // openFileDialog_Proyecto
            // 
            this.openFileDialog_Proyecto.Filter = "Solutions and projects (*.sln;*.*proj)|*.sln;*.*proj|All files (*.*)|*.*";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.button_Eliminar_Huerfanos);
            this.Controls.Add(this.button_Eliminar_Todos);
            this.Controls.Add(this.button_Eliminar);
            this.Controls.Add(this.button_Agregar);
            this.Controls.Add(this.listView_Proyectos);
            this.Controls.Add(this.comboBox_Versiones);
            this.Name = "Form1";
            this.Text = "Visual Studio MRU Editor";
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.ComboBox comboBox_Versiones;
        internal System.Windows.Forms.ListView listView_Proyectos;
        private System.Windows.Forms.ColumnHeader columnHeader_Proyecto;
        private System.Windows.Forms.ColumnHeader columnHeader_Ruta;
        private System.Windows.Forms.Button button_Agregar;
        internal System.Windows.Forms.Button button_Eliminar;
        private System.Windows.Forms.Button button_Eliminar_Todos;
        private System.Windows.Forms.Button button_Eliminar_Huerfanos;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Proyecto;
    }
}
