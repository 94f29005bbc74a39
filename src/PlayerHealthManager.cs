/// <summary>
/// Adds the amount to PlayerStatus.Health, with no cap; negative amounts subtract.
/// </summary>
public static class PlayerHealthManager {
    public static void AddHealth(int amount) {
        PlayerStatus.Health += amount;
    }
}
