using UnityEngine.InputSystem;

// The game's input actions, as the Input System would generate them.
public class PlayerControls
{
    public PlayerActions Player = new PlayerActions();

    public class PlayerActions
    {
        public InputAction Move = new InputAction("Move"); // Vector2
        public InputAction Jump = new InputAction("Jump"); // button
    }

    public void Enable()
    {
        Player.Move.Enable();
        Player.Jump.Enable();
    }

    public void Disable()
    {
        Player.Move.Disable();
        Player.Jump.Disable();
    }
}
