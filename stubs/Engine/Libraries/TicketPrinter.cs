// Stands in for the shop's ticket printer that the game hands a ticket to: prints the ticket as text on standard output.
using System;

public static class TicketPrinter
{
    public static void Print(JSONObject ticket)
    {
        Console.WriteLine("------- TICKET -------");
        for (int i = 0; i < ticket.keys.Count; i++) Console.WriteLine(ticket.keys[i] + ": " + ticket[i].ToString().Trim('"'));
        Console.WriteLine("----------------------");
    }
}
