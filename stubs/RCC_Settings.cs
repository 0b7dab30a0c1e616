// Stand-in for the car controller package's settings.
public class RCC_Settings
{
    public enum ControllerType { Keyboard, Mobile }
    public static RCC_Settings instance = new();
    public ControllerType controllerType;
}
