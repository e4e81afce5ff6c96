namespace MebelSayt.Entity
{
    /// <summary>
    /// The state of one monthly instalment (CreditLine).
    /// </summary>
    public enum EnumCreditState
    {
        Waiting,
        Payed
    }
}
