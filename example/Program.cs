using System;
using Q0020.Example;

// Adds one record a line from standard input and prints what became of it.
var host = new Host();
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine(host.Add(line));
}
