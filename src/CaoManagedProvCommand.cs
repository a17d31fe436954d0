/*
 * Defines the command object that the controller's CreateCommand hands out. FinalInitialize and
 * both dispose hooks do nothing, so a command can be created and released, but every property and
 * method a client calls on it raises NotImplementedException.
 */
using System;
using ORiN2.ManagedCaoProvBase;

namespace CaoProv.GeoCoordinateWatcher
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CaoManagedProvCommand : CaoManagedProvCommandBase
    {
        /// <summary>
        /// Accepts any name, option and parent without storing or checking them, so creating a
        /// command never fails here whatever the arguments.
        /// </summary>
        protected override void FinalInitialize(string bstrName, string bstrOption, CaoManagedProvBase parent)
        {
            
        }

        /// <summary>
        /// A command holds no watcher, map entry or other resource, so there is nothing to release
        /// here or in DisposeUnmanagedObjects.
        /// </summary>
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

        public override void Cancel()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// lOption is not read; the exception propagates straight out of Execute, so no result
        /// object is ever produced.
        /// </summary>
        public override object Execute(int lOption)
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

        public override object Parameters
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

        public override int State
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        public override int Timeout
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

    }
}
