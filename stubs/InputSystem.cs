// Stand-in for the Unity Input System: actions, and the device's side for the start.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem;

public class InputAction
{
    public struct CallbackContext
    {
        internal object value;
        public T ReadValue<T>() where T : struct => (T)value;
    }

    static readonly List<InputAction> enabled = new List<InputAction>();
    readonly string name;

    public event Action<CallbackContext> performed, canceled;

    public InputAction(string name) { this.name = name; }

    public void Enable() => enabled.Add(this);

    public void Disable() => enabled.Remove(this);

    // The device: actuates or releases (value null) the enabled actions of a name.
    public static void Actuate(string name, object value)
    {
        foreach (InputAction a in enabled.FindAll(a => a.name == name))
            (value == null ? a.canceled : a.performed)?.Invoke(new CallbackContext { value = value });
    }
}
