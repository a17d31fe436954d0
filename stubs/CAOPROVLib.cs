// Stand-in for CAOPROVLib, the interop assembly of the CAO provider type library that the ORiN2
// SDK installs on Windows. Only the event interface that the controller names in
// ComSourceInterfaces is here; nothing calls a member of it.
namespace CAOPROVLib
{
    /// <summary>
    /// コントローラのイベントインタフェース（メンバーは使われない）
    /// </summary>
    public interface _ICaoProvControllerEvents
    {
    }
}
