// Stand-in for ORiN2.ManagedCaoProvBase, the managed provider base library of the ORiN2 SDK, which
// the CAO engine loads on Windows. Only the members that the provider overrides or calls are here,
// with the calls a host makes to drive a controller (Connect, Disconnect, AddVariable, Dispose) and
// the registration that regasm would do, written to the registry that the runtime keeps.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ORiN2.ManagedCaoProvBase
{
    public enum ControllerAttributeValue : int
    {
        CTRL_ATTR_NONE = 0
    }

    public enum VariableAttributeValue : int
    {
        VAR_ATTR_NONE = 0
    }

    public static class ManagedCaoProvUtility
    {
        /// <summary>
        /// decimal は COM の通貨型として返し、それ以外はそのまま返す
        /// </summary>
        public static object ConvertDecimalToCy(object value)
        {
            if (value is decimal)
            {
                return new CurrencyWrapper((decimal)value);
            }
            return value;
        }
    }

    /// <summary>
    /// Base of every provider object. Name and Parent are set before FinalInitialize runs.
    /// </summary>
    public abstract class CaoManagedProvBase : IDisposable
    {
        public string Name { get; private set; }

        public CaoManagedProvBase Parent { get; private set; }

        /// <summary>
        /// 名前と親を設定してから派生クラスの初期化を呼ぶ
        /// </summary>
        internal void Initialize(string bstrName, string bstrOption, CaoManagedProvBase parent)
        {
            Name = bstrName;
            Parent = parent;
            FinalInitialize(bstrName, bstrOption, parent);
        }

        protected virtual void FinalInitialize(string bstrName, string bstrOption, CaoManagedProvBase parent)
        {
        }

        /// <summary>
        /// ホストがオブジェクトを解放する時に呼ぶ
        /// </summary>
        public void Dispose()
        {
            DisposeManagedObjects();
            DisposeUnmanagedObjects();
        }

        protected abstract void DisposeManagedObjects();

        protected abstract void DisposeUnmanagedObjects();

        public abstract int Attribute { get; }

        public abstract string Help { get; }
    }

    public abstract class CaoManagedProvControllerBase : CaoManagedProvBase
    {
        #region ホストからの呼び出し

        public void Connect(string bstrName, string bstrOption)
        {
            FinalConnect(bstrName, bstrOption);
        }

        public void Disconnect()
        {
            FinalDisconnect();
        }

        /// <summary>
        /// Creates the variable and initialises it with this controller as its parent; an
        /// exception from its initialisation reaches the caller.
        /// </summary>
        public CaoManagedProvVariableBase AddVariable(string bstrName, string bstrOption)
        {
            CaoManagedProvVariableBase variable = CreateVariable(bstrName, bstrOption);
            variable.Initialize(bstrName, bstrOption, this);
            return variable;
        }

        #endregion

        #region 派生クラスが実装するメンバー

        protected abstract void FinalConnect(string bstrName, string bstrOption);

        protected abstract void FinalDisconnect();

        protected abstract object FinalExecute(string bstrCommand, object vntParam);

        public abstract object get_CommandNames(string bstrOption);

        public abstract object get_ExtensionNames(string bstrOption);

        public abstract object get_FileNames(string bstrOption);

        public abstract object get_RobotNames(string bstrOption);

        public abstract object get_TaskNames(string bstrOption);

        public abstract object get_VariableNames(string bstrOption);

        protected abstract CaoManagedProvCommandBase CreateCommand(string name, string option);

        protected abstract CaoManagedProvExtensionBase CreateExtension(string name, string option);

        protected abstract CaoManagedProvFileBase CreateFile(string name, string option);

        protected abstract CaoManagedProvRobotBase CreateRobot(string name, string option);

        protected abstract CaoManagedProvTaskBase CreateTask(string name, string option);

        protected abstract CaoManagedProvVariableBase CreateVariable(string name, string option);

        #endregion

        #region COMサーバ登録／登録解除

        /// <summary>
        /// As regasm does: calls each [ComRegisterFunction] method of the assembly's types with
        /// its type.
        /// </summary>
        public static void RegisterComServer(Assembly assembly)
        {
            InvokeComFunctions(assembly, typeof(ComRegisterFunctionAttribute));
        }

        public static void UnregisterComServer(Assembly assembly)
        {
            InvokeComFunctions(assembly, typeof(ComUnregisterFunctionAttribute));
        }

        private static void InvokeComFunctions(Assembly assembly, Type attributeType)
        {
            foreach (Type type in assembly.GetTypes())
            {
                // Unlike regasm, which calls these functions only for the types it registers
                // (public and COM-visible), this stub calls them for every type the assembly
                // holds, including non-public ones.
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.IsDefined(attributeType, false))
                    {
                        method.Invoke(null, new object[] { type });
                    }
                }
            }
        }

        /// <summary>
        /// HKEY_CLASSES_ROOT\progId\CLSID と HKEY_CLASSES_ROOT\CLSID\{GUID}（ProgID, LocalServer32）を書く
        /// </summary>
        public static void RegasmRegisterLocalServer(Type type, string progId, string providerName)
        {
            string clsid = ClsidOf(type);
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progId + @"\CLSID"))
            {
                key.SetValue("", clsid);
            }
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + clsid))
            {
                key.SetValue("", providerName);
                using (RegistryKey progIdKey = key.CreateSubKey("ProgID"))
                {
                    progIdKey.SetValue("", progId);
                }
                using (RegistryKey serverKey = key.CreateSubKey("LocalServer32"))
                {
                    serverKey.SetValue("", type.Assembly.Location);
                }
            }
        }

        /// <summary>
        /// Removes the CLSID key and the ProgID key that it names.
        /// </summary>
        public static void RegasmUnregisterLocalServer(Type type)
        {
            string clsidKeyName = @"CLSID\" + ClsidOf(type);
            using (RegistryKey progIdKey = Registry.ClassesRoot.OpenSubKey(clsidKeyName + @"\ProgID"))
            {
                string progId = (progIdKey == null) ? null : progIdKey.GetValue("") as string;
                if (!string.IsNullOrEmpty(progId))
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(progId, false);
                }
            }
            Registry.ClassesRoot.DeleteSubKeyTree(clsidKeyName, false);
        }

        private static string ClsidOf(Type type)
        {
            return type.GUID.ToString("B").ToUpperInvariant();
        }

        #endregion
    }

    public abstract class CaoManagedProvCommandBase : CaoManagedProvBase
    {
        public abstract void Cancel();

        public abstract object Execute(int lOption);

        public abstract object ID { get; set; }

        public abstract object Parameters { get; set; }

        public abstract int State { get; }

        public abstract int Timeout { get; set; }
    }

    public abstract class CaoManagedProvExtensionBase : CaoManagedProvBase
    {
        protected abstract object FinalExecute(string bstrCommand, object vntParam);

        public abstract object ID { get; set; }

        public abstract object get_VariableNames(string bstrOption);

        protected abstract CaoManagedProvVariableBase CreateVariable(string name, string option);
    }

    public abstract class CaoManagedProvFileBase : CaoManagedProvBase
    {
        public abstract void Copy(string bstrName, string bstrOption);

        public abstract object DateCreated { get; }

        public abstract object DateLastAccessed { get; }

        public abstract object DateLastModified { get; }

        public abstract void Delete(string bstrOption);

        protected abstract object FinalExecute(string bstrCommand, object vntParam);

        public abstract object ID { get; set; }

        public abstract void Move(string bstrName, string bstrOption);

        public abstract string Path { get; }

        public abstract string Run(string bstrOption);

        public abstract int Size { get; }

        public abstract string Type { get; }

        public abstract object Value { get; set; }

        public abstract object get_FileNames(string bstrOption);

        public abstract object get_VariableNames(string bstrOption);

        protected abstract CaoManagedProvFileBase CreateFile(string name, string option);

        protected abstract CaoManagedProvVariableBase CreateVariable(string name, string option);
    }

    public abstract class CaoManagedProvRobotBase : CaoManagedProvBase
    {
        public abstract void Accelerate(int lAxis, float fAccel, float fDecel);

        public abstract void Change(string bstrName);

        public abstract void Chuck(string bstrOption);

        public abstract void Drive(int lNo, float fMov, string bstrOpt);

        protected abstract object FinalExecute(string bstrCommand, object vntParam);

        public abstract void GoHome();

        public abstract void Halt(string bstrOption);

        public abstract void Hold(string bstrOption);

        public abstract object ID { get; set; }

        public abstract void Move(int lComp, object vntPose, string bstrOpt);

        public abstract void Rotate(object vntRotSuf, float fDeg, object vntPivot, string bstrOpt);

        public abstract void Speed(int lAxis, float fSpeed);

        public abstract void Unchuck(string bstrOption);

        public abstract void Unhold(string bstrOption);

        public abstract object get_VariableNames(string bstrOption);

        protected abstract CaoManagedProvVariableBase CreateVariable(string name, string option);
    }

    public abstract class CaoManagedProvTaskBase : CaoManagedProvBase
    {
        public abstract void Delete(string bstrOption);

        protected abstract object FinalExecute(string bstrCommand, object vntParam);

        public abstract string FileName { get; }

        public abstract object ID { get; set; }

        public abstract void Start(int lMode, string bstrOption);

        public abstract void Stop(int lMode, string bstrOption);

        public abstract object get_VariableNames(string bstrOption);

        protected abstract CaoManagedProvVariableBase CreateVariable(string name, string option);
    }

    public abstract class CaoManagedProvVariableBase : CaoManagedProvBase
    {
        public abstract int Microsecond { get; }

        public abstract object Value { get; set; }
    }

    /// <summary>
    /// Messages are values with no name, parent or attribute.
    /// </summary>
    public abstract class CaoManagedProvMessageBase
    {
        protected abstract void DisposeManagedObjects();

        protected abstract void DisposeUnmanagedObjects();

        public abstract void Clear();

        public abstract void Reply(object vntData);

        public abstract object DateTime { get; }

        public abstract string Description { get; }

        public abstract string Destination { get; }

        public abstract int Number { get; }

        public abstract string Source { get; }

        public abstract object Value { get; }
    }
}
