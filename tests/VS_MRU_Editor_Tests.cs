using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Visual_Studio_MRU_Editor.Tests
{
    /// <summary>
    /// One test a job, against the current user's real registry. The keys the tests write are
    /// removed before and after each test. Values are read back by name, never by their order.
    /// </summary>
    public class VS_MRU_Editor_Tests : IDisposable
    {
        private const string VS2008 = "Software\\Microsoft\\VisualStudio\\9.0\\ProjectMRUList";
        private const string CS2005 = "Software\\Microsoft\\VCSExpress\\8.0\\ProjectMRUList";
        private const string VB2010 = "Software\\Microsoft\\VBExpress\\10.0\\ProjectMRUList";
        private VS_MRU_Manager MRU_Manager = new VS_MRU_Manager();

        public VS_MRU_Editor_Tests()
        {
            //Cada prueba empieza sin las keys que usan las pruebas.
            Dispose();
        }

        public void Dispose()
        {
            //Borra las keys que escriben las pruebas.
            foreach (string KeyPath in new string[] { VS2008, CS2005, VB2010 })
            {
                Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
            }
        }

        private static void Escribir_Key(string KeyPath, params string[] Rutas)
        {
            //Crea la key con un valor File<n> por ruta, desde File1.
            RegistryKey rkey = Registry.CurrentUser.CreateSubKey(KeyPath);
            for (int i = 0; i < Rutas.Length; i++) { rkey.SetValue("File" + (i + 1), Rutas[i]); }
            rkey.Close();
        }

        private static SortedDictionary<string, string> Leer_Key(string KeyPath)
        {
            //Lee los valores de la key por nombre.
            SortedDictionary<string, string> valores = new SortedDictionary<string, string>();
            RegistryKey rkey = Registry.CurrentUser.OpenSubKey(KeyPath);
            foreach (string ValueName in rkey.GetValueNames()) { valores[ValueName] = rkey.GetValue(ValueName).ToString(); }
            rkey.Close();
            return valores;
        }

        private structVS_Version Version(string KeyPath)
        {
            //Busca la version entre las que devuelve Get_VS_Versions, como Form1.
            return MRU_Manager.Get_VS_Versions().Find(x => x.RegKeyLocation == KeyPath);
        }

        private static structVS_MRU Proyecto(string Ruta)
        {
            //Arma un proyecto como lo hace el boton Add.
            structVS_MRU _project = new structVS_MRU();
            _project.ProjectPath = Ruta;
            _project.ProjectName = Path.GetFileName(Ruta);
            return _project;
        }

        [Fact]
        public void Get_VS_Versions_keeps_the_editions_whose_key_exists_in_table_order()
        {
            //Solo las versiones con key, en el orden de la tabla.
            Escribir_Key(VS2008);
            Escribir_Key(CS2005);
            List<structVS_Version> Versiones = MRU_Manager.Get_VS_Versions();
            int cs = Versiones.FindIndex(x => x.RegKeyLocation == CS2005);
            int vs = Versiones.FindIndex(x => x.RegKeyLocation == VS2008);
            Assert.True(cs >= 0 && vs > cs);
            Assert.Equal("C# Express 2005", Versiones[cs].Name + " " + Versiones[cs].Year);
            Assert.Equal("Visual Studio 2008", Versiones[vs].Name + " " + Versiones[vs].Year);
            Assert.DoesNotContain(Versiones, x => x.RegKeyLocation == VB2010);
        }

        [Fact]
        public void Get_MRU_List_expands_variables_and_cuts_at_the_bar()
        {
            //La ruta se expande y se corta en '|'; sin key la lista queda vacia.
            Escribir_Key(VS2008, "%HOME%/x/a.sln|{5C2A1F3E-7D4B-4E8A-9F61-0B3D2C4E5A67}");
            structVS_MRU _project = Assert.Single(MRU_Manager.Get_MRU_List(Version(VS2008)));
            Assert.Equal(Environment.GetEnvironmentVariable("HOME") + "/x/a.sln", _project.ProjectPath);
            Assert.Equal("a.sln", _project.ProjectName);
            structVS_Version sin_key = new structVS_Version();
            sin_key.RegKeyLocation = VB2010;
            Assert.Empty(MRU_Manager.Get_MRU_List(sin_key));
        }

        [Fact]
        public void Add_MRU_Project_writes_after_the_highest_number_skips_stored_paths_and_fails_on_bad_keys()
        {
            //Añade tras el mayor File<n>, no repite rutas y falla con nombres ajenos o sin key.
            Escribir_Key(VS2008, "/p/a.sln", "/p/b.sln", "/p/c.sln");
            Registry.CurrentUser.OpenSubKey(VS2008, true).DeleteValue("File2");
            structVS_Version version = Version(VS2008);
            Assert.True(MRU_Manager.Add_MRU_Project(version, Proyecto("/p/d.sln")));
            Assert.True(MRU_Manager.Add_MRU_Project(version, Proyecto("/p/a.sln")));
            SortedDictionary<string, string> esperado = new SortedDictionary<string, string> { { "File1", "/p/a.sln" }, { "File3", "/p/c.sln" }, { "File4", "/p/d.sln" } };
            Assert.Equal(esperado, Leer_Key(VS2008));

            Registry.CurrentUser.OpenSubKey(VS2008, true).SetValue("Extra", "/p/x.sln");
            Assert.False(MRU_Manager.Add_MRU_Project(version, Proyecto("/p/e.sln")));
            structVS_Version sin_key = new structVS_Version();
            sin_key.RegKeyLocation = VB2010;
            Assert.False(MRU_Manager.Add_MRU_Project(sin_key, Proyecto("/p/e.sln")));
        }

        [Fact]
        public async Task Delete_MRU_Project_removes_one_and_renumbers_the_rest()
        {
            //Al borrar uno de veinte, los otros quedan en File1 a File19, sin que el borrado se cuelgue.
            string[] rutas = Enumerable.Range(1, 20).Select(i => "/p/" + i + ".sln").ToArray();
            Escribir_Key(VS2008, rutas);
            structVS_Version version = Version(VS2008);
            structVS_MRU b = MRU_Manager.Get_MRU_List(version).Find(x => x.ProjectName == "2.sln");
            Task<bool> borrado = Task.Run(() => MRU_Manager.Delete_MRU_Project(version, b));
            Assert.Same(borrado, await Task.WhenAny(borrado, Task.Delay(TimeSpan.FromSeconds(10))));
            Assert.True(await borrado);
            SortedDictionary<string, string> valores = Leer_Key(VS2008);
            Assert.Equal(Enumerable.Range(1, 19).Select(i => "File" + i).OrderBy(x => x), valores.Keys);
            Assert.Equal(rutas.Where(x => x != "/p/2.sln").OrderBy(x => x), valores.Values.OrderBy(x => x));
        }

        [Fact]
        public void Delete_All_MRU_Projects_leaves_the_key_empty()
        {
            //Borra todos los valores de la key.
            Escribir_Key(VS2008, "/p/a.sln", "/p/b.sln");
            Assert.True(MRU_Manager.Delete_All_MRU_Projects(Version(VS2008)));
            Assert.Empty(Leer_Key(VS2008));
        }

        [Fact]
        public void Delete_Orphan_MRU_Projects_keeps_only_existing_files()
        {
            //Solo queda el proyecto cuyo archivo existe.
            string existe = Path.GetTempFileName();
            try
            {
                Escribir_Key(VS2008, "/p/gone1.sln", existe, "/p/gone2.sln");
                Assert.True(MRU_Manager.Delete_Orphan_MRU_Projects(Version(VS2008)));
                Assert.Equal(new SortedDictionary<string, string> { { "File1", existe } }, Leer_Key(VS2008));
            }
            finally
            {
                File.Delete(existe);
            }
        }

        [Fact]
        public void Save_MRU_Project_List_numbers_from_File1_in_order_without_repeats()
        {
            //Reemplaza la lista, numerando desde File1 y sin rutas repetidas.
            Escribir_Key(VS2008, "/p/old.sln");
            Assert.True(MRU_Manager.Save_MRU_Project_List(Version(VS2008), new List<structVS_MRU> { Proyecto("/p/a.sln"), Proyecto("/p/b.sln"), Proyecto("/p/a.sln") }));
            Assert.Equal(new SortedDictionary<string, string> { { "File1", "/p/a.sln" }, { "File2", "/p/b.sln" } }, Leer_Key(VS2008));
        }

        [Fact]
        public void Form1_shows_the_edition_and_deletes_the_selected_project()
        {
            //La ventana muestra la version y sus proyectos, y borra el seleccionado.
            Escribir_Key(VS2008, "/p/a.sln", "/p/b.sln", "/p/c.sln");
            using (Form1 form = new Form1())
            {
                form.Show();
                form.comboBox_Versiones.SelectedIndex = form.comboBox_Versiones.Items.IndexOf("Visual Studio 2008");
                Assert.Equal(3, form.listView_Proyectos.Items.Count);
                // The middle row is chosen, so that a delete of another row is seen.
                string[] rutas = form.listView_Proyectos.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text).ToArray();
                form.listView_Proyectos.Items[1].Selected = true;
                form.button_Eliminar.PerformClick();
                string[] quedan = new[] { rutas[0], rutas[2] }.OrderBy(x => x).ToArray();
                Assert.Equal(quedan, form.listView_Proyectos.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text).OrderBy(x => x));
                Assert.Equal(quedan, Leer_Key(VS2008).Values.OrderBy(x => x));
            }
        }
    }
}
