/*
 * Defines the provider's file object. Listing variable names filters the controller's shared
 * system variable map by the File type, and the two factories return a new nested file or a new
 * variable; FinalInitialize and the remaining members raise NotImplementedException. The empty
 * constructor and empty dispose hooks mean that creating and releasing an instance touches no
 * state.
 */
using System;
using System.Collections.Generic;
using ORiN2.ManagedCaoProvBase;

namespace CaoProv.GeoCoordinateWatcher
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CaoManagedProvFile : CaoManagedProvFileBase
    {
        #region コンストラクタ・デストラクタ
        public CaoManagedProvFile()
        {
            
        }
        
        #endregion

        #region CaoManagedProvFileBase のメンバー

        protected override void FinalInitialize(string bstrName, string bstrOption, CaoManagedProvBase parent)
        {
            // Because this throws, file objects cannot complete initialization, whatever name or
            // option is given.
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        protected override void DisposeManagedObjects()
        {
            
        }

        protected override void DisposeUnmanagedObjects()
        {
            
        }

        public override int Attribute
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Copy, Delete, Move and Run all raise NotImplementedException without reading their name
        /// or option arguments.
        /// </summary>
        public override void Copy(string bstrName, string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override object DateCreated
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        public override object DateLastAccessed
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        public override object DateLastModified
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        public override void Delete(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        protected override object FinalExecute(string bstrCommand, object vntParam)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override string Help
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        public override object ID
        {
            get
            {
                throw new NotImplementedException("The method or operation is not implemented.");
            }
            set
            {
                throw new NotImplementedException("The method or operation is not implemented.");
            }
        }

        public override void Move(string bstrName, string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override string Path
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        public override string Run(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override int Size
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        public override string Type
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Both the getter and the setter of Value raise NotImplementedException, so a file's
        /// contents can be neither read nor written through it.
        /// </summary>
        public override object Value
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
            set { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        public override object get_FileNames(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Depends on the static map that the controller's constructor fills, so a controller must
        /// have been constructed first. As filled there, the map has no File entries, so the result
        /// is an empty array and bstrOption is not consulted.
        /// </summary>
        public override object get_VariableNames(string bstrOption)
        {
            List<string> names = new List<string>();
            foreach (SystemVariableInfo info in CaoManagedProvController.systemVariableMap.Keys)
            {
                if (info.ParentObject == ParentObjectType.File)
                {
                    names.Add(info.Name);
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// Returns a fresh file with no name or option stored; name and option are ignored here.
        /// </summary>
        protected override CaoManagedProvFileBase CreateFile(string name, string option)
        {
            return new CaoManagedProvFile();
        }

        /// <summary>
        /// If the variable's Parent is this file, it resolves to the File type, and
        /// GetSystemVariableInfo or GetUserVariableInfo will find no entry registered under it.
        /// </summary>
        protected override CaoManagedProvVariableBase CreateVariable(string name, string option)
        {
            return new CaoManagedProvVariable();
        }

        #endregion

    }
}
