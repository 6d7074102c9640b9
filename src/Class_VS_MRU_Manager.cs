/*
 * Keeps a fixed table of Visual Studio and Express editions, each paired with a per-user registry
 * key that holds a project MRU list, and reads, deletes and writes the string values under those
 * keys. Get_VS_Versions filters the table down to editions whose key exists under
 * HKEY_CURRENT_USER, and the other public methods each take one such entry and work only on its
 * key. Reading expands environment variables and keeps the text before the first '|'. Removing one
 * project deletes matching values and then rewrites the survivors through Save_MRU_Project_List,
 * which clears the key and re-adds each entry through Add_MRU_Project. Errors are caught inside
 * every public method and come back as false or as an empty or partial list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.IO;

namespace Visual_Studio_MRU_Editor
{
    /// <summary>
    /// Holds no registry handle between calls; each method opens and closes the key itself, so
    /// calls can come in any order.
    /// </summary>
    class VS_MRU_Manager
    {
        /// <summary>
        /// Built once by the constructor and never changed afterwards; Get_VS_Versions returns its
        /// entries in this same order.
        /// </summary>
        private List<structVS_Version> Versiones_Visual_Studio=new List<structVS_Version>();

        /// <summary>
        /// Adds 30 entries: five products for each of six version folders. Every RegKeyLocation
        /// follows Software\Microsoft\&lt;product&gt;\&lt;Version&gt;\ProjectMRUList, with the
        /// Version field equal to the folder name.
        /// </summary>
        public VS_MRU_Manager()
        {
            // structVS_Version is a value type, so each Add stores a copy and later changes to
            // tmp_struct never reach entries already in the list.
            structVS_Version tmp_struct;
            //Añadimos las versiones conocidas; las instaladas se filtran en Get_VS_Versions.
            tmp_struct = new structVS_Version();
            tmp_struct.Name="Visual Studio";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VisualStudio\\7.0\\ProjectMRUList";
            tmp_struct.Version="7.0";
            tmp_struct.Year="2002";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="C# Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VCSExpress\\7.0\\ProjectMRUList";
            tmp_struct.Version="7.0";
            tmp_struct.Year="2002";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="C++ Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VCExpress\\7.0\\ProjectMRUList";
            tmp_struct.Version="7.0";
            tmp_struct.Year="2002";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="VB Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VBExpress\\7.0\\ProjectMRUList";
            tmp_struct.Version="7.0";
            tmp_struct.Year="2002";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="Web Developer Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VWDExpress\\7.0\\ProjectMRUList";
            tmp_struct.Version="7.0";
            tmp_struct.Year="2002";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="Visual Studio";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VisualStudio\\7.1\\ProjectMRUList";
            tmp_struct.Version="7.1";
            tmp_struct.Year="2003";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="C# Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VCSExpress\\7.1\\ProjectMRUList";
            tmp_struct.Version="7.1";
            tmp_struct.Year="2003";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="C++ Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VCExpress\\7.1\\ProjectMRUList";
            tmp_struct.Version="7.1";
            tmp_struct.Year="2003";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="VB Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VBExpress\\7.1\\ProjectMRUList";
            tmp_struct.Version="7.1";
            tmp_struct.Year="2003";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="Web Developer Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VWDExpress\\7.1\\ProjectMRUList";
            tmp_struct.Version="7.1";
            tmp_struct.Year="2003";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="Visual Studio";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VisualStudio\\8.0Exp\\ProjectMRUList";
            tmp_struct.Version="8.0Exp";
            // Year is a free display string, so it can carry a label such as this one as well as a
            // plain year.
            tmp_struct.Year="2005 Express (beta)";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="C# Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VCSExpress\\8.0Exp\\ProjectMRUList";
            tmp_struct.Version="8.0Exp";
            tmp_struct.Year="2005 Express (beta)";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="C++ Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VCExpress\\8.0Exp\\ProjectMRUList";
            tmp_struct.Version="8.0Exp";
            tmp_struct.Year="2005 Express (beta)";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="VB Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VBExpress\\8.0Exp\\ProjectMRUList";
            tmp_struct.Version="8.0Exp";
            tmp_struct.Year="2005 Express (beta)";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="Web Developer Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VWDExpress\\8.0Exp\\ProjectMRUList";
            tmp_struct.Version="8.0Exp";
            tmp_struct.Year="2005 Express (beta)";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="Visual Studio";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VisualStudio\\8.0\\ProjectMRUList";
            tmp_struct.Version="8.0";
            tmp_struct.Year="2005";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="C# Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VCSExpress\\8.0\\ProjectMRUList";
            tmp_struct.Version="8.0";
            tmp_struct.Year="2005";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="C++ Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VCExpress\\8.0\\ProjectMRUList";
            tmp_struct.Version="8.0";
            tmp_struct.Year="2005";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="VB Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VBExpress\\8.0\\ProjectMRUList";
            tmp_struct.Version="8.0";
            tmp_struct.Year="2005";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="Web Developer Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VWDExpress\\8.0\\ProjectMRUList";
            tmp_struct.Version="8.0";
            tmp_struct.Year="2005";
            Versiones_Visual_Studio.Add(tmp_struct);


            tmp_struct = new structVS_Version();
            tmp_struct.Name="Visual Studio";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VisualStudio\\9.0\\ProjectMRUList";
            tmp_struct.Version="9.0";
            tmp_struct.Year="2008";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="C# Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VCSExpress\\9.0\\ProjectMRUList";
            tmp_struct.Version="9.0";
            tmp_struct.Year="2008";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="C++ Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VCExpress\\9.0\\ProjectMRUList";
            tmp_struct.Version="9.0";
            tmp_struct.Year="2008";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="VB Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VBExpress\\9.0\\ProjectMRUList";
            tmp_struct.Version="9.0";
            tmp_struct.Year="2008";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="Web Developer Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VWDExpress\\9.0\\ProjectMRUList";
            tmp_struct.Version="9.0";
            tmp_struct.Year="2008";
            Versiones_Visual_Studio.Add(tmp_struct);


            tmp_struct = new structVS_Version();
            tmp_struct.Name="Visual Studio";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VisualStudio\\10.0\\ProjectMRUList";
            tmp_struct.Version="10.0";
            tmp_struct.Year="2010";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="C# Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VCSExpress\\10.0\\ProjectMRUList";
            tmp_struct.Version="10.0";
            tmp_struct.Year="2010";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="C++ Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VCExpress\\10.0\\ProjectMRUList";
            tmp_struct.Version="10.0";
            tmp_struct.Year="2010";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="VB Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VBExpress\\10.0\\ProjectMRUList";
            tmp_struct.Version="10.0";
            tmp_struct.Year="2010";
            Versiones_Visual_Studio.Add(tmp_struct);

            tmp_struct = new structVS_Version();
            tmp_struct.Name="Web Developer Express";
            tmp_struct.RegKeyLocation="Software\\Microsoft\\VWDExpress\\10.0\\ProjectMRUList";
            tmp_struct.Version="10.0";
            tmp_struct.Year="2010";
            Versiones_Visual_Studio.Add(tmp_struct);

        }

        /// <summary>
        /// Opens the key read-only under HKEY_CURRENT_USER. A null result means the key is missing,
        /// and any exception such as a denied access is also reported as false.
        /// </summary>
        private bool KeyExist(string KeyPath)
        {
            //Verifica que exista una Key del Registro de Windows.
            try
            {
                bool status=false;
                RegistryKey tmpKey = Registry.CurrentUser.OpenSubKey(KeyPath);
                if (tmpKey != null)
                {
                    status=true;
                    // The handle is opened only to test for existence, so it is closed at once.
                    tmpKey.Close();
                }
                else
                {
                    status=false;
                }
                return status;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the raw stored text with ProjectPath exactly, with no variable expansion and no
        /// cut at '|'. A stored "a.sln|x" therefore does not match a ProjectPath of "a.sln", and
        /// Add_MRU_Project would then add it again.
        /// </summary>
        private bool Project_MRU_Exist(structVS_Version VS_Version, structVS_MRU VS_Project)
        {
            //Verifica si en la lista MRU existe el proyecto recibido como parametro.
            try
            {
                bool status = false;
                RegistryKey rkey = Registry.CurrentUser.OpenSubKey(VS_Version.RegKeyLocation);
                string RegValue;
                // If the key is missing, rkey is null, and the NullReferenceException is caught
                // below, giving false.
                foreach (string ValueName in rkey.GetValueNames())
                {
                    RegValue = rkey.GetValue(ValueName).ToString();
                    // The loop does not stop at the first hit; the result is true if any value
                    // matches.
                    if (RegValue == VS_Project.ProjectPath) { status=true; }
                }
                rkey.Close();
                return status;
            }
            catch (Exception)
            {
                return false;
            }
        }
 
        /// <summary>
        /// Entries come out in the order GetValueNames gives, one per value, and duplicates are
        /// kept.
        /// </summary>
        public List<structVS_MRU> Get_MRU_List(structVS_Version VS_Version)
        {
            //Obtiene la lista MRU de una version especifica de VS y la retorna como una lista.
            List<structVS_MRU> _MRU_Lista = new List<structVS_MRU>();
            // A missing key makes rkey null, and the exception is swallowed, so an empty list is
            // returned; a failure partway through returns the entries collected so far.
            try
            {
                structVS_MRU _MRU_Project;
                RegistryKey rkey = Registry.CurrentUser.OpenSubKey(VS_Version.RegKeyLocation);
                string RegValue;
                foreach (string ValueName in rkey.GetValueNames())
                {
                    RegValue = rkey.GetValue(ValueName).ToString();
                    _MRU_Project = new structVS_MRU();
                    // Expands variables first, then takes the first run of non-'|' characters, so
                    // "%TEMP%\a.sln|x" becomes the expanded path of a.sln without "|x". An empty
                    // value yields no match and an empty string, and a leading '|' is skipped so
                    // "|b" gives "b".
                    _MRU_Project.ProjectPath = Regex.Match(Environment.ExpandEnvironmentVariables(RegValue), @"[^|]{1,}").Value;
                    // Repeats the same expansion and match and keeps only the last path segment,
                    // so "C:\p\a.sln" gives "a.sln".
                    _MRU_Project.ProjectName = Path.GetFileName(Regex.Match(Environment.ExpandEnvironmentVariables(RegValue), @"[^|]{1,}").Value);
                    _MRU_Lista.Add(_MRU_Project);
                }
                rkey.Close();
            } 
            catch (Exception) { }
            
            return _MRU_Lista;
        }

        /// <summary>
        /// Only editions whose ProjectMRUList key exists for the current user are returned; an
        /// edition that is installed but has no such key is left out.
        /// </summary>
        public List<structVS_Version> Get_VS_Versions()
        {
            //Retorna la lista de Versiones de VS instaladas en el sistema.
            List<structVS_Version> Versiones=new List<structVS_Version>();
            foreach (structVS_Version x in Versiones_Visual_Studio)
            {
                if (KeyExist(x.RegKeyLocation)) { Versiones.Add(x); }
            }
            return Versiones;
        }

        /// <summary>
        /// Matches on the expanded and trimmed form, the same one Get_MRU_List produces, so an
        /// entry read from that list can be passed in directly. Every value that matches is
        /// deleted, not just the first.
        /// </summary>
        public bool Delete_MRU_Project(structVS_Version VS_Version, structVS_MRU VS_Project)
        {
            //Elimina un proyecto de la lista MRU.
            try
            {
                // Opened writable; without the true flag DeleteValue would throw and the method
                // would return false.
                RegistryKey rkey = Registry.CurrentUser.OpenSubKey(VS_Version.RegKeyLocation,true);
                string RegValue;
                List<structVS_MRU> _Restantes = new List<structVS_MRU>();
                structVS_MRU _Restante;
                // GetValueNames returns an array taken before the loop, so deleting values inside
                // the loop does not disturb the enumeration.
                foreach (string ValueName in rkey.GetValueNames())
                {
                    RegValue = rkey.GetValue(ValueName).ToString();
                    if (VS_Project.ProjectPath == Regex.Match(Environment.ExpandEnvironmentVariables(RegValue), @"[^|]{1,}").Value)
                    {
                        rkey.DeleteValue(ValueName);
                    }
                    else
                    {
                        _Restante = new structVS_MRU();
                        // The raw stored text is kept, including any '|' suffix and unexpanded
                        // variables, so the rewrite preserves what was there; ProjectName is left
                        // unset because only ProjectPath is written back.
                        _Restante.ProjectPath = RegValue;
                        _Restantes.Add(_Restante);
                    }
                }
                rkey.Close();
                // The remaining entries are handed, with their stored text unchanged, to
                // Save_MRU_Project_List, which deletes and re-adds them numbered from File1.
                Save_MRU_Project_List(VS_Version,_Restantes);
                // Returns true even if Save_MRU_Project_List reports false.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes every value of the key at once, without renumbering after each one. A missing
        /// key gives false.
        /// </summary>
        public bool Delete_All_MRU_Projects(structVS_Version VS_Version)
        {
            //Elimina todos lo proyectos de la lista MRU.
            try
            {
                // A missing key gives null here, and the NullReferenceException on the next line
                // is caught, giving false.
                RegistryKey rkey = Registry.CurrentUser.OpenSubKey(VS_Version.RegKeyLocation, true);
                foreach (string ValueName in rkey.GetValueNames())
                {
                    // Safe to delete inside the loop because GetValueNames returned an array
                    // beforehand.
                    rkey.DeleteValue(ValueName);
                }
                rkey.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Iterates over a list read once at the start, so the deletions made during the loop do
        /// not change what is visited. Each orphan triggers a full clear and rewrite of the key
        /// through Delete_MRU_Project.
        /// </summary>
        public bool Delete_Orphan_MRU_Projects(structVS_Version VS_Version)
        {
            //Elimina de la lista MRU todos los proyectos cuyo archivo ya no existe.
            try
            {
                foreach (structVS_MRU _project in Get_MRU_List(VS_Version))
                {
                    // File.Exists is false for a missing file, an empty path, or a directory, so
                    // any such entry counts as an orphan. The result of Delete_MRU_Project is
                    // ignored.
                    if (File.Exists(_project.ProjectPath) == false) { Delete_MRU_Project(VS_Version, _project); }
                }
                // True means the loop ran to its end, not that every deletion succeeded.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true both when the project is added and when an identical raw value is already
        /// present, in which case nothing is written.
        /// </summary>
        public bool Add_MRU_Project(structVS_Version VS_Version, structVS_MRU VS_Project)
        {
            //Se añade un proyecto en la siguiente posicion libre de la lista MRU.
            RegistryKey rkey = null;
            try
            {
                // A missing key leaves rkey null; the first use then throws, and false is
                // returned.
                rkey = Registry.CurrentUser.OpenSubKey(VS_Version.RegKeyLocation, true);
                int intMaxFile=0;
                int intCurrentValue = 0;
                // Uses the raw-text comparison of Project_MRU_Exist, so duplicate checking sees
                // stored strings exactly as they are.
                if (Project_MRU_Exist(VS_Version,VS_Project) == false)
                {
                    foreach (string CurrentValue in rkey.GetValueNames())
                    {
                        // Assumes every value name is "File" followed by an integer. Any other
                        // name makes int.Parse throw, so nothing is added, the key is closed and
                        // false is returned.
                        intCurrentValue = int.Parse(CurrentValue.Replace("File",""));
                        // Keeps the largest number seen. Names "File1" and "File3" give 3, and an
                        // empty key leaves it at 0.
                        intMaxFile = intCurrentValue > intMaxFile ? intCurrentValue : intMaxFile;
                    }
                    // Writes the next number after the maximum, so the example above adds "File4"
                    // and an empty key gets "File1". Gaps are never filled.
                    rkey.SetValue("File" + (intMaxFile + 1).ToString(), VS_Project.ProjectPath);
                }
                rkey.Close();
                return true;
            } 
            catch (Exception) 
            {
                // rkey is null if the open itself failed, so the check avoids a second exception
                // inside the handler.
                if (rkey != null) { rkey.Close(); }
                return false;
            }
        }
    
        /// <summary>
        /// Clears the key and then adds the projects in list order. Because the key starts empty,
        /// each add takes max+1, so the list becomes File1 to FileN. A later duplicate in the list
        /// is skipped by the existence check.
        /// </summary>
        public bool Save_MRU_Project_List(structVS_Version VS_Version, List<structVS_MRU>VS_Projects)
        {
            //Se guarda una lista de proyectos en la lista MRU.
            try
            {
                // The results of Delete_All_MRU_Projects and Add_MRU_Project are not checked. If
                // the key is missing, every step fails quietly and true is still returned.
                Delete_All_MRU_Projects(VS_Version);
                foreach (structVS_MRU _project in VS_Projects)
                {
                    Add_MRU_Project(VS_Version, _project);
                }
                return true;
            }
            catch (Exception) {
                return false;
            }
        }
    }

    /// <summary>
    /// From Get_MRU_List, ProjectPath holds the expanded path cut at the first '|'. ProjectName is
    /// its file name.
    /// </summary>
    public struct structVS_MRU
    {
        /// <summary>
        /// Filled by Get_MRU_List; Delete_MRU_Project leaves it null for the entries it rewrites.
        /// </summary>
        public string ProjectName;
        /// <summary>
        /// Also passed to Add_MRU_Project and written as the value text, so whatever form it holds,
        /// expanded or raw, is the form stored.
        /// </summary>
        public string ProjectPath;
    }
    
    /// <summary>
    /// One known edition; Get_VS_Versions returns only entries whose key is present.
    /// </summary>
    public struct structVS_Version
    {
        public string Name;
        public string Version;
        public string Year;
        /// <summary>
        /// Relative to HKEY_CURRENT_USER; every method opens it under Registry.CurrentUser.
        /// </summary>
        public string RegKeyLocation;
    }
}
