// MainForm.DriveScanState.RefreshDrives reads the drive pictures as LocalResources: the program's resources under that name.
global using LocalResources = App.Properties.Resources;
