/*
 * Defines the provider's robot object. get_VariableNames filters the controller's shared system
 * variable map by the Robot type, and CreateVariable returns a new variable object.
 * FinalInitialize and every motion, gripping and hold method raise NotImplementedException. The
 * constructor and dispose hooks do nothing, so an instance holds no state of its own.
 */
using System;
using System.Collections.Generic;
using ORiN2.ManagedCaoProvBase;

namespace CaoProv.GeoCoordinateWatcher
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CaoManagedProvRobot : CaoManagedProvRobotBase
    {
        #region コンストラクタ・デストラクタ
        public CaoManagedProvRobot()
        {
            
        }
        #endregion

        #region CaoManagedProvRobotBase のメンバー

        protected override void FinalInitialize(string bstrName, string bstrOption, CaoManagedProvBase parent)
        {
            // Because this throws for every name and option, a robot object cannot complete
            // initialization.
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        protected override void DisposeManagedObjects()
        {
            
        }

        protected override void DisposeUnmanagedObjects()
        {
            
        }

        /// <summary>
        /// The axis, speed, pose and option arguments of Accelerate, Drive, Move, Rotate, Speed and
        /// the other motion methods are never read; each method raises NotImplementedException at
        /// once.
        /// </summary>
        public override void Accelerate(int lAxis, float fAccel, float fDecel)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override int Attribute
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        public override void Change(string bstrName)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override void Chuck(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override void Drive(int lNo, float fMov, string bstrOpt)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        protected override object FinalExecute(string bstrCommand, object vntParam)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override void GoHome()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Halt, Hold and Unhold raise the same exception without looking at bstrOption.
        /// </summary>
        public override void Halt(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override string Help
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        public override void Hold(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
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

        public override void Move(int lComp, object vntPose, string bstrOpt)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override void Rotate(object vntRotSuf, float fDeg, object vntPivot, string bstrOpt)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override void Speed(int lAxis, float fSpeed)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override void Unchuck(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override void Unhold(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Iterates the static map that the controller's constructor fills, so a controller must
        /// have been constructed first. That constructor registers only controller entries, so the
        /// Robot filter leaves an empty array.
        /// </summary>
        public override object get_VariableNames(string bstrOption)
        {
            List<string> names = new List<string>();
            foreach (SystemVariableInfo info in CaoManagedProvController.systemVariableMap.Keys)
            {
                if (info.ParentObject == ParentObjectType.Robot)
                {
                    names.Add(info.Name);
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// If the variable's Parent is this robot, GetObjectType reports Robot, and reading the
        /// value ends in NotImplementedException because no name is registered under that type.
        /// </summary>
        protected override CaoManagedProvVariableBase CreateVariable(string name, string option)
        {
            return new CaoManagedProvVariable();
        }

        #endregion

        
    }
}
