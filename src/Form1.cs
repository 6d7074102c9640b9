using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Visual_Studio_MRU_Editor
{
    /// <summary>
    /// The main window. Every job goes through one VS_MRU_Manager; the window itself never touches
    /// the registry.
    /// </summary>
    public partial class Form1 : Form
    {
        private VS_MRU_Manager MRU_Manager = new VS_MRU_Manager();

        /// <summary>
        /// Same order as the drop-down, so its selected index gives the edition.
        /// </summary>
        private List<structVS_Version> Versiones;

        public Form1()
        {
            //Carga las versiones con lista MRU y selecciona la primera.
            InitializeComponent();
            Versiones = MRU_Manager.Get_VS_Versions();
            foreach (structVS_Version x in Versiones)
            {
                comboBox_Versiones.Items.Add(x.Name + " " + x.Year);
            }
            if (comboBox_Versiones.Items.Count > 0) { comboBox_Versiones.SelectedIndex = 0; }
        }

        private void Cargar_Lista_MRU()
        {
            //Llena la lista con los proyectos MRU de la version seleccionada.
            listView_Proyectos.Items.Clear();
            if (comboBox_Versiones.SelectedIndex < 0) { return; }
            foreach (structVS_MRU _project in MRU_Manager.Get_MRU_List(Versiones[comboBox_Versiones.SelectedIndex]))
            {
                ListViewItem item = new ListViewItem(new string[] { _project.ProjectName, _project.ProjectPath });
                item.Tag = _project;
                listView_Proyectos.Items.Add(item);
            }
        }

        private void Mostrar_Resultado(bool status)
        {
            //Avisa si la lista MRU no pudo cambiarse y vuelve a cargarla.
            if (status == false)
            {
                MessageBox.Show("The list could not be changed.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cargar_Lista_MRU();
        }

        private void comboBox_Versiones_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Muestra los proyectos de la version elegida.
            Cargar_Lista_MRU();
        }

        private void button_Agregar_Click(object sender, EventArgs e)
        {
            //Añade a la lista MRU el archivo elegido en el dialogo.
            if (comboBox_Versiones.SelectedIndex < 0) { return; }
            if (openFileDialog_Proyecto.ShowDialog(this) == DialogResult.OK)
            {
                structVS_MRU _project = new structVS_MRU();
                _project.ProjectPath = openFileDialog_Proyecto.FileName;
                _project.ProjectName = Path.GetFileName(openFileDialog_Proyecto.FileName);
                Mostrar_Resultado(MRU_Manager.Add_MRU_Project(Versiones[comboBox_Versiones.SelectedIndex], _project));
            }
        }

        private void button_Eliminar_Click(object sender, EventArgs e)
        {
            //Elimina de la lista MRU el proyecto seleccionado.
            if (comboBox_Versiones.SelectedIndex < 0 || listView_Proyectos.SelectedItems.Count == 0) { return; }
            Mostrar_Resultado(MRU_Manager.Delete_MRU_Project(Versiones[comboBox_Versiones.SelectedIndex], (structVS_MRU)listView_Proyectos.SelectedItems[0].Tag));
        }

        private void button_Eliminar_Todos_Click(object sender, EventArgs e)
        {
            //Elimina todos los proyectos de la lista MRU.
            if (comboBox_Versiones.SelectedIndex < 0) { return; }
            Mostrar_Resultado(MRU_Manager.Delete_All_MRU_Projects(Versiones[comboBox_Versiones.SelectedIndex]));
        }

        private void button_Eliminar_Huerfanos_Click(object sender, EventArgs e)
        {
            //Elimina de la lista MRU los proyectos cuyo archivo ya no existe.
            if (comboBox_Versiones.SelectedIndex < 0) { return; }
            Mostrar_Resultado(MRU_Manager.Delete_Orphan_MRU_Projects(Versiones[comboBox_Versiones.SelectedIndex]));
        }
    }
}
