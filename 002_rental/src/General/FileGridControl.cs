/*
 * Shows the files kept in one folder per key and lets the user import, open, delete and export
 * them. LoadFile builds the folder from a configured root, or the app's "image" folder, plus Key,
 * stores it in Path and fills _FileDataTable. The grid shows that table through a DataView.
 * CopyFiles and SaveKeyInfoFile write into Path, so LoadFile must run first, and RefreshFile
 * reloads using the stored Key. _SelectPath carries the last folder the user browsed from one
 * dialog to the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using IxraFen;
using MessageType = IxraFen.General.Message.MessageType;

namespace rental.General
{
    public partial class FileGridControl : UserControl
    {
        /// <summary>
        /// Folder that is listed and copied into; it is empty until LoadFile sets it and again
        /// after Clear.
        /// </summary>
        public string Path { get; set; }
        public string Key { get; set; }
        /// <summary>
        /// Last folder picked in a dialog, used as the next dialog's starting folder; empty leaves
        /// the dialog's own default.
        /// </summary>
        private string _SelectPath = "";
        /// <summary>
        /// One row per listed file; the grid reads it through a DataView, so rows cleared or added
        /// here are what the view exposes.
        /// </summary>
        private DataTable _FileDataTable = new DataTable();

        public FileGridControl()
        {
            InitializeComponent();
            // filepath gets no grid column; it holds the full path that open, delete and save-as
            // act on.
            _FileDataTable.Columns.Add("filename", typeof(string));
            _FileDataTable.Columns.Add("filepath", typeof(string));
            _FileDataTable.Columns.Add("filetype", typeof(string));
            _FileDataTable.Columns.Add("filesize", typeof(Int64));
            _FileDataTable.Columns.Add("filedate", typeof(DateTime));
            aMainGrid.SetDataTable(new DataView(_FileDataTable));
            aMainGrid.StartAddColumn();
            aMainGrid.AddColumn("名稱", "filename", 250);
            aMainGrid.AddColumn("類別", "filetype", 80);
            // filesize holds whole kilobytes computed in LoadFile; "n0" shows them with digit
            // grouping and no decimals.
            aMainGrid.AddColumn("大小 (KB)", "filesize", 100, typeof(Int64), DataGridViewContentAlignment.MiddleRight, "n0");
            aMainGrid.AddColumn("日期", "filedate", 120, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
            aMainGrid.EndAddColumn();
        }

        /// <summary>
        /// With Path emptied, SaveKeyInfoFile does nothing until LoadFile runs again.
        /// </summary>
        public void Clear()
        {
            Key = "";
            Path = "";
            _FileDataTable.Rows.Clear();
        }

        /// <summary>
        /// True means skip the file: no extension, an extension of code, exe or dll compared
        /// ignoring case after dots and spaces are stripped, or the name thumb.db. For example
        /// "Setup.EXE" gives "EXE", matches "exe" and is skipped; a file named "notes" has an empty
        /// extension and is skipped too.
        /// </summary>
        private bool CheckIgnoreFile(FileInfo pInfo)
        {
            bool _Result = false;

            if (string.IsNullOrEmpty(pInfo.Extension.Replace(".", "").Trim())) _Result = true;
            if (string.Compare("code", pInfo.Extension.Replace(".", "").Trim(), true) == 0) _Result = true;
            if (string.Compare("exe", pInfo.Extension.Replace(".", "").Trim(), true) == 0) _Result = true;
            if (string.Compare("dll", pInfo.Extension.Replace(".", "").Trim(), true) == 0) _Result = true;
            if (string.Compare("thumb.db", pInfo.Name.Trim(), true) == 0) _Result = true;

            return _Result;
        }

        public void LoadFile(string pKey)
        {
            Key = pKey;
            string _Repath = Common.GetRegisterValue("Path", "flat-image", "");
            // The configured value wins whenever it is non-empty; otherwise the app path "image"
            // is the root.
            if (!string.IsNullOrEmpty(_Repath)) Path = _Repath; else Path = Common.GetAppPath("image");
            // Key becomes a subfolder of the root, e.g. root plus key "A01" gives root\A01, so
            // every key has its own folder.
            Path = System.IO.Path.Combine(Path, Key);

            try
            {
                _FileDataTable.Rows.Clear();

                // Creating the folder lets a new key start with an empty list instead of failing
                // in GetFiles.
                if (!Directory.Exists(Path)) Directory.CreateDirectory(Path);
                // AllDirectories also lists files in subfolders, while CopyFiles only ever writes
                // to the top level.
                foreach (string _FileName in Directory.GetFiles(Path, "*.*", SearchOption.AllDirectories))
                {
                    var _Info = new FileInfo(_FileName);
                    if (CheckIgnoreFile(_Info))
                    {
                        continue;
                    }

                    DataRow _Row = _FileDataTable.NewRow();

                    _Row["filename"] = _Info.Name;
                    _Row["filepath"] = _FileName;
                    _Row["filetype"] = _Info.Extension.Replace(".", "");
                    // Integer division: 1500 bytes gives 1, and any file under 1024 bytes shows 0.
                    _Row["filesize"] = _Info.Length / 1024;
                    _Row["filedate"] = _Info.LastWriteTime;

                    _FileDataTable.Rows.Add(_Row);
                }
            }
            catch (Exception ex)
            {
                // Rows added before the failure stay in the table; the error is only reported.
                Common.ShowMessage(string.Format("發生錯誤！沒法開啟路徑: {0}\r\n{1}", Path, ex.Message), MessageType.Error);
            }
        }

        /// <summary>
        /// Creates an empty file named pFileName inside Path. It is skipped when a directory of
        /// that name exists. An existing file of that name is truncated to zero length, and Dispose
        /// closes the handle at once.
        /// </summary>
        public void SaveKeyInfoFile(string pFileName)
        {
            if (string.IsNullOrEmpty(Path)) return;
            string _FileName = System.IO.Path.Combine(Path, pFileName);
            if (!Directory.Exists(_FileName))
            {
                FileInfo _FileInfo = new FileInfo(_FileName);
                _FileInfo.Create().Dispose();
            }
        }

        public void RefreshFile()
        {
            // Reloading also re-reads the configured root, so Path can change if that setting
            // changed.
            LoadFile(Key);
        }

        /// <summary>
        /// Each file is copied by name into the top of Path, replacing any file there. Ignored and
        /// missing files are skipped. A failure is reported for that file and the loop goes on.
        /// _Count counts only finished copies, and one summary message and a reload follow the
        /// loop.
        /// </summary>
        public void CopyFiles(string[] pFileList)
        {
            this.Cursor = Cursors.WaitCursor;
            int _Count = 0;

            foreach (string _Filename in pFileList)
            {
                FileInfo _FileInfo = new FileInfo(_Filename);
                // Two sources with the same name from different folders land on the same target,
                // so the later one replaces the earlier.
                string _ToFileName = System.IO.Path.Combine(Path, _FileInfo.Name);

                if (CheckIgnoreFile(_FileInfo))
                {
                    continue;
                }

                try
                {
                    if (_FileInfo.Exists)
                    {
                        _FileInfo.CopyTo(_ToFileName, true);
                        _Count++;
                    }
                }
                catch (Exception ex)
                {
                    Common.ShowMessage(string.Format("發生錯誤！{0}\r\n{1}", _ToFileName, ex.Message), MessageType.Error);
                }

            }

            Common.ShowMessage(string.Format("{0} 檔案已經複製。", _Count), MessageType.Information);
            RefreshFile();
            this.Cursor = Cursors.Default;
        }

        public void OpenFile()
        {
            this.Cursor = Cursors.WaitCursor;

            // With no row from the grid, nothing is opened and only the cursor changes.
            DataRow _Row = aMainGrid.GetDataRow();
            if (_Row != null)
            {
                string _FileName = _Row["filepath"].ToString();
                // A path whose file has gone since the last load is ignored silently.
                if (File.Exists(_FileName)) System.Diagnostics.Process.Start(_FileName);
            }

            this.Cursor = Cursors.Default;
        }

        private void aAddFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "All Files (*.*)|*.*";
            openFileDialog.CheckFileExists = true;
            openFileDialog.Multiselect = true;
            if (!string.IsNullOrEmpty(_SelectPath)) openFileDialog.InitialDirectory = _SelectPath;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                CopyFiles(openFileDialog.FileNames);
                // The first chosen file's folder is remembered only after the copy has run.
                if (openFileDialog.FileNames.Length != 0) _SelectPath = new System.IO.FileInfo(openFileDialog.FileNames[0]).DirectoryName;
            }
        }

        private void aAddFolder_Click(object sender, EventArgs e)
        {
            IxraFen.FolderSelect.FolderSelectDialog _Dialog = new IxraFen.FolderSelect.FolderSelectDialog();
            _Dialog.Title = "請選擇文件夾";
            if (!string.IsNullOrEmpty(_SelectPath)) _Dialog.InitialDirectory = _SelectPath;
            if (_Dialog.ShowDialog())
            {
                // TopDirectoryOnly imports just the files directly in the chosen folder;
                // subfolders are not copied.
                CopyFiles(Directory.GetFiles(_Dialog.FileName, "*.*", SearchOption.TopDirectoryOnly));
                _SelectPath = _Dialog.FileName;
            }
        }

        private void aOpenFile_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        private void aDeleteFile_Click(object sender, EventArgs e)
        {
            DataRow _Row = aMainGrid.GetDataRow();
            if (_Row != null)
            {
                string _FileName = _Row["filepath"].ToString();
                string _ShortName = _Row["filename"].ToString();
                if (File.Exists(_FileName))
                {
                    // Only an OK answer deletes; the list is reloaded only when the delete
                    // succeeds, so a failed delete leaves the row in place.
                    if (Common.ShowMessage(string.Format("是否確定刪除檔案？\r\n{0}", _ShortName), MessageType.Question) == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            File.Delete(_FileName);
                            RefreshFile();
                        }
                        catch(Exception ex)
                        {
                            Common.ShowMessage(string.Format("發生錯誤！{0}\r\n{1}", _FileName, ex.Message), MessageType.Error);
                        }
                    }
                }
            }
        }

        private void aSaveAsFile_Click(object sender, EventArgs e)
        {
            DataRow _Row = aMainGrid.GetDataRow();
            if (_Row != null)
            {
                string _FileName = _Row["filepath"].ToString();
                if (File.Exists(_FileName))
                {
                    IxraFen.FolderSelect.FolderSelectDialog _Dialog = new IxraFen.FolderSelect.FolderSelectDialog();
                    _Dialog.Title = "請選擇文件夾";
                    if (!string.IsNullOrEmpty(_SelectPath)) _Dialog.InitialDirectory = _SelectPath;
                    if (_Dialog.ShowDialog())
                    {
                        FileInfo _FileInfo = new FileInfo(_FileName);
                        // The copy keeps the source file name inside the chosen folder.
                        string _ToFileName = System.IO.Path.Combine(_Dialog.FileName, _FileInfo.Name);

                        #region save as file
                        try
                        {
                            var _CopyFlag = true;
                            if(File.Exists(_ToFileName))
                            {
                                // Any answer other than OK keeps the existing file and skips the
                                // copy.
                                if(Common.ShowMessage("檔案已存在！是否覆蓋現有檔案？", MessageType.Question) != System.Windows.Forms.DialogResult.OK)
                                {
                                    _CopyFlag = false;
                                }
                            }
                            if(_CopyFlag)
                            {
                                _FileInfo.CopyTo(_ToFileName, true);
                                Common.ShowMessage(string.Format("檔案已儲存至︰\r\n{0}", _ToFileName), MessageType.Information);
                            }
                        }
                        catch (Exception ex)
                        {
                            Common.ShowMessage(string.Format("發生錯誤！{0}\r\n{1}", _ToFileName, ex.Message), MessageType.Error);
                        }
                        #endregion

                        // The chosen folder is remembered even when the copy was declined or
                        // failed.
                        _SelectPath = _Dialog.FileName;
                    }
                }
            }
        }

        private void aMainGrid_DataRowClicked(object sender, EventArgs e)
        {
            // Clicking a data row opens that file, the same action as the open button.
            OpenFile();
        }
    }
}
