namespace CPFormsControlsLib
{
    /// <summary>
    /// The transfers with a site that the main window keeps track of while they run.
    /// </summary>
    public enum UploadDownloadType
    {
        EXPORT_AIRTRACTOR,
        SAVE_PROCESS,
        EVENT_LOG_EXPORT,
        UPLOAD_CODEPLUG,
        UPLOAD_FREQUENCY,
        UPLOAD_FIRMWARE,
        FGPSLOG,
        FGPSEXP
    }
}
