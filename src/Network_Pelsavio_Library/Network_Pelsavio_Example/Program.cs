/*
 * Runs the genetic search on a ten-arc example with per-arc costs and capacities, then prints the
 * winning individual and its punishment as the cost.
 */
using System;
using Network_Pelsavio_Library;

namespace Network_Pelsavio_Example
{
    public class Program
    {
        public static void Main()
        {
            int[] costs = { 4, 6, 2, 5, 3, 4, 2, 3, 1, 9 };
            int[] capacities = { 70, 100, 100, 40, 100, 100, 100, 100, 100, 100 };
            Population population = new Population(50, 0.5, 0.1, 200, 0, 100, 0, 5, 100, costs, capacities);
            // The cast is needed because Run returns only IIndividual.
            Individual best = (Individual)population.Run();
            best.Display();
            Console.WriteLine("Cost: " + best.Punishment);
        }
    }
}
