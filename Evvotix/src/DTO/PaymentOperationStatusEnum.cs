namespace Evvotix.DTO
{
    /// <summary>
    /// TPay operationStatusCode values for starting a carrier-billing payment. The constants are
    /// ints because operationStatusCode is compared with them directly.
    /// </summary>
    public static class PaymentOperationStatusEnum
    {
        /// <summary>
        /// The PIN was sent; the payment waits for the user to confirm it.
        /// </summary>
        public const int PendingVerification = 10;

        /// <summary>
        /// TPay refused to start the payment.
        /// </summary>
        public const int OperationDenied = 51;
    }
}
