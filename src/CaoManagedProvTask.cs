/*
 * Defines the provider's task object. get_VariableNames filters the controller's shared system
 * variable map by the Task type, and CreateVariable returns a new variable object;
 * FinalInitialize, Start, Stop and the other members raise NotImplementedException.
 */
using System;
using System.Collections.Generic;
using ORiN2.ManagedCaoProvBase;

namespace CaoProv.GeoCoordinateWatcher
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CaoManagedProvTask : CaoManagedProvTaskBase
    {
        #region コンストラクタ・デストラクタ
        public CaoManagedProvTask()
        {
            
        }
        #endregion

        #region CaoManagedProvTaskBase のメンバー

        protected override void FinalInitialize(string bstrName, string bstrOption, CaoManagedProvBase parent)
        {
            // Because this throws, a task object cannot complete initialization, whatever name or
            // option is supplied.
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

        public override void Delete(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        protected override object FinalExecute(string bstrCommand, object vntParam)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override string FileName
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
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
        /// lMode and bstrOption are not read by Start or Stop; both raise NotImplementedException
        /// immediately.
        /// </summary>
        public override void Start(int lMode, string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override void Stop(int lMode, string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Uses the static map that the controller's constructor fills, so a controller must exist
        /// first. Since that map holds only controller entries, the Task filter yields an empty
        /// array.
        /// </summary>
        public override object get_VariableNames(string bstrOption)
        {
            List<string> names = new List<string>();
            foreach (SystemVariableInfo info in CaoManagedProvController.systemVariableMap.Keys)
            {
                if (info.ParentObject == ParentObjectType.Task)
                {
                    names.Add(info.Name);
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// If this task is the variable's Parent, its type resolves to Task, under which no
        /// variable name is registered.
        /// </summary>
        protected override CaoManagedProvVariableBase CreateVariable(string name, string option)
        {
            return new CaoManagedProvVariable();
        }

        #endregion

    }
}
