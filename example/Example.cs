#:project ../src/Localization.csproj
// Loads FOLDER/local.txt once, then prints "ID: text" for each ID given.
using System;
using Localization;

DDText.loadText(args[0]);
for (int i = 1; i < args.Length; i++)
{
    int id = int.Parse(args[i]);
    Console.WriteLine(id + ": " + DDText.getText(id));
}
