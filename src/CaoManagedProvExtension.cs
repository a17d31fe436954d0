/*
 * Defines the provider's extension object. get_VariableNames filters the controller's shared
 * system variable map by the Extension type, and CreateVariable returns a new variable object;
 * FinalInitialize and the other members raise NotImplementedException.
 */
using System;
using System.Collections.Generic;
using ORiN2.ManagedCaoProvBase;

namespace CaoProv.GeoCoordinateWatcher
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CaoManagedProvExtension : CaoManagedProvExtensionBase
    {
        #region コンストラクタ・デストラクタ
        public CaoManagedProvExtension()
        {

        }
        
        #endregion

        #region CaoManagedProvExtensionBase のメンバー

        protected override void FinalInitialize(string bstrName, string bstrOption, CaoManagedProvBase parent)
        {
            // Because this throws, no extension can finish initialization, whatever name or option
            // is passed.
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

        /// <summary>
        /// Reads the static map that the controller's constructor fills, so it relies on a
        /// controller having been constructed first. Filled that way, the map holds only controller
        /// entries, so this returns an empty array.
        /// </summary>
        public override object get_VariableNames(string bstrOption)
        {
            List<string> names = new List<string>();
            foreach (SystemVariableInfo info in CaoManagedProvController.systemVariableMap.Keys)
            {
                if (info.ParentObject == ParentObjectType.Extension)
                {
                    names.Add(info.Name);
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// If the new variable's Parent is this extension, GetObjectType yields Extension, and no
        /// name in either map is registered under that type.
        /// </summary>
        protected override CaoManagedProvVariableBase CreateVariable(string name, string option)
        {
            return new CaoManagedProvVariable();
        }

        #endregion
    }
}
