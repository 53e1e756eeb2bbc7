namespace Evvotix.DTO
{
    /// <summary>
    /// TPay operationStatusCode values for confirming a payment and for resending its PIN. 0 is
    /// success; 11 and 16 are the wrong and the expired PIN of Constant.TPayErrorEnum; 51 is the
    /// failure code the TPay service logs. The codes for insufficient balance and for a company
    /// line are not named anywhere in the app, so they are given ids TPay replies here never
    /// carry; such replies fall to the general failure message.
    /// </summary>
    public enum TPayErrorCodesEnum
    {
        success = 0,
        wrong_pin_code = 11,
        pin_code_expired = 16,
        not_success = 51,
        insufficient_balance = -2,
        companies_not_allowed = -3
    }
}
