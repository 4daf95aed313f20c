namespace WirelessDepthTracker
{
    // =============================================================================
    /// <summary>
    /// Results of WDTBootloaderUtils.CyBtldr_Program.
    /// </summary>
    // =============================================================================
    public enum ReturnCodes
    {
        /// <summary>Firmware programmed and verified</summary>
        CYRET_SUCCESS = 0,
        /// <summary>The data file could not be opened, or a line is missing or is not a valid .cyacd line</summary>
        CYRET_ERR_FILE = 1,
        /// <summary>A row's checksum in the data file is wrong, or the bootloader found the application invalid</summary>
        CYRET_ERR_CHECKSUM = 2,
        /// <summary>Opening, closing, reading from or writing to the connection failed</summary>
        CYRET_ERR_COMM = 3,
        /// <summary>The bootloader's reply is malformed (framing, length or packet checksum)</summary>
        CYRET_ERR_DATA = 4,
        /// <summary>The silicon ID or revision of the device differs from the data file's header</summary>
        CYRET_ERR_DEVICE = 5,
        /// <summary>A row lies outside the flash rows of its array</summary>
        CYRET_ERR_ROW = 6,
        /// <summary>A programmed row read back with a different checksum</summary>
        CYRET_ERR_VERIFY = 7,
        /// <summary>The bootloader answered with an error status</summary>
        CYRET_ERR_BTLDR = 8
    }
}
