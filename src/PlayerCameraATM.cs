/// <summary>
/// The play view's follow camera; it shares PlayerCamera's distance and height.
/// </summary>
public class PlayerCameraATM : PlayerCamera {
}
