// Plays Windows Installer's part, no more: sets the product's APPDIR to Args[0], calls the action.
Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Fenlevo").SetValue("APPDIR", Args[0]);
print(ActionInstallWInRM.CustomActions.InstallWInRM(null));
