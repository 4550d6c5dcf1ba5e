namespace SytaDor.smtp
{
    /// <summary>
    /// Why the controller could not send a notification e-mail; travels as one byte.
    /// </summary>
    public enum MelderiaSmtpFailureTypes : byte
    {
        None,
        ConnectionFailed,
        AuthenticationFailed,
        SendFailed
    }
}
