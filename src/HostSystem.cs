namespace App
{
    /// <summary>
    /// The host system byte of a zip directory record ("version made by"), in the order of the
    /// zip format's list. ZipDirectoryReader prints values past the last member as numbers.
    /// </summary>
    public enum HostSystem
    {
        MsDos = 0,
        Amiga = 1,
        OpenVms = 2,
        Unix = 3,
        VmCms = 4,
        AtariSt = 5,
        Os2Hpfs = 6,
        Macintosh = 7,
        ZSystem = 8,
        CpM = 9,
        WindowsNtfs = 10,
        Mvs = 11,
        Vse = 12,
        AcornRisc = 13,
        Vfat = 14,
        AlternateMvs = 15,
        BeOs = 16,
        Tandem = 17,
        Os400 = 18,
        OsX = 19,
    }
}
