// Starts the app on the phone stand-in and prints what it shows. Each line on standard input is a
// touch: "tocar N" (row N of the list), "menu N", "escribir N texto" (text field N), "pulsar
// texto" (a button), "marcar N" (check box or option N), "elegir N M" (item M of picker N).
using System;
using Welronia.Apps.BTgl.Host;

var phone = Phone.Start();
phone.Print();
string line;
while ((line = Console.In.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length < 2) continue;
    try
    {
        switch (words[0])
        {
            case "tocar": phone.Tap(int.Parse(words[1])); break;
            case "menu": phone.TapMenu(int.Parse(words[1])); break;
            case "escribir": phone.Type(int.Parse(words[1]), words.Length > 2 ? words[2] : ""); break;
            case "pulsar": phone.Press(line.Trim().Substring("pulsar ".Length)); break;
            case "marcar": phone.Check(int.Parse(words[1])); break;
            case "elegir": phone.Choose(int.Parse(words[1]), int.Parse(words[2])); break;
            default: Console.WriteLine("?"); continue;
        }
    }
    catch (Exception e) when (e is FormatException || e is InvalidOperationException || e is ArgumentException)
    {
        Console.WriteLine("? " + e.Message);
        continue;
    }
    phone.PrintScreen();
}
