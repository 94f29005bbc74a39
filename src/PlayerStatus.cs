/// <summary>
/// Static player health, starting at 100, and the current form, starting as Human.
/// </summary>
public enum PlayerForm { Human, EyeMonster, RadioDemon }

public static class PlayerStatus {
    public static int Health = 100;
    public static PlayerForm CurrentForm = PlayerForm.Human;
}
