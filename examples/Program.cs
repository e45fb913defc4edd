// Starts the app as the phone OS would, through the platform stand-in, and prints the page it shows.
using System;

FormsPlatform.Platform.Init();
var app = new MidaVel.App();
FormsPlatform.Platform.Run(app);
Console.WriteLine("MidaVel shows " + app.MainPage.GetType().FullName);
