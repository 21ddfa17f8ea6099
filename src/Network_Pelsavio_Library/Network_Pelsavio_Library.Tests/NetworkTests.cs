/*
 * Exercises the flow model built on the genetic library: a full run finds the cheapest flow, fixed
 * chromosomes decode into flows whose cost counts capacity breaches, mutation flips one bit, and
 * genes round-trip.
 */
using System;
using System.IO;
using System.Linq;
using GeneticLibrary;
using Xunit;

namespace Network_Pelsavio_Library.Tests
{
    public class NetworkTests
    {
        private static int[] _costs = { 4, 6, 2, 5, 3, 4, 2, 3, 1, 9 };
        /// <summary>
        /// Same 7-bit gene shape the individuals use, values 0 to 100.
        /// </summary>
        private static BinaryChromosome _binaryChromosome = new BinaryChromosome(0, 100, 0);

        private static Individual CreateIndividual(int NumberOfMutations, int[] Capacities)
        {
            return new Individual(0, 100, 0, 5, NumberOfMutations, 100, _costs, Capacities, 1);
        }

        /// <summary>
        /// Checks non-negative flows and balance: 100 units leave over arcs 0 and 1, and each later
        /// node's inflow equals its outflow.
        /// </summary>
        private static void AssertConserves(int[] X)
        {
            Assert.All(X, x => Assert.True(x >= 0));
            Assert.Equal(100, X[0] + X[1]);
            Assert.Equal(X[0], X[2] + X[3] + X[4]);
            Assert.Equal(X[1] + X[2], X[5] + X[6]);
            Assert.Equal(X[4] + X[6], X[7] + X[9]);
            Assert.Equal(X[3] + X[5] + X[7], X[8]);
        }

        [Fact]
        public void RunFindsTheCheapestFlowAndDisplayPrintsIt()
        {
            Population population = new Population(50, 0.5, 0.1, 200, 0, 100, 0, 5, 100, _costs, Enumerable.Repeat(100, 10).ToArray());
            Individual best = (Individual)population.Run();
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            best.Display();
            // Routing all 100 units over arcs 0, 3 and 8 costs 4 + 5 + 1 = 10 per unit, so 1000.
            Assert.Equal(new[] { 100, 0, 0, 100, 0, 0, 0, 0, 100, 0 }, best.Activities());
            Assert.Equal(1000f, best.Punishment);
            // Display prints each activity on its own line.
            Assert.Equal(string.Join(Environment.NewLine, best.Activities()) + Environment.NewLine, output.ToString());
        }

        /// <summary>
        /// First case: capacity 60 on arc 0 cuts the first decision 80 to 60, and the unit costs
        /// total 1090. Second: arc 8 carries 100 over its capacity 90, so the base 1070 doubles to
        /// 2140.
        /// </summary>
        [Theory]
        [InlineData(0, 60, new[] { 60, 40, 10, 30, 20, 30, 20, 40, 100, 0 }, 1090f)]
        [InlineData(8, 90, new[] { 80, 20, 10, 30, 40, 30, 0, 40, 100, 0 }, 2140f)]
        public void CalculatePunishmentCutsDecisionsAndDoublesCostPerArcOverCapacity(int Arc, int Capacity, int[] Flows, float Cost)
        {
            int[] capacities = Enumerable.Repeat(100, 10).ToArray();
            capacities[Arc] = Capacity;
            Individual individual = CreateIndividual(0, capacities);
            // Five 7-bit genes make a 35-bit chromosome.
            individual.Chromosome = string.Concat(new[] { 80, 10, 30, 30, 50 }.Select(_binaryChromosome.CreateChromosome));
            individual.CalculatePunishment();
            Assert.Equal(Flows, individual.Activities());
            Assert.Equal(Cost, individual.Punishment);
            AssertConserves(Flows);
        }

        [Fact]
        public void NewIndividualSendsTotalQuantityAndMutateFlipsOneBit()
        {
            Individual individual = CreateIndividual(1, Enumerable.Repeat(100, 10).ToArray());
            string before = individual.Chromosome;
            individual.Mutate();
            // Counts positions where the strings differ.
            Assert.Equal(1, before.Zip(individual.Chromosome, (a, b) => a != b).Count(changed => changed));
            individual.Chromosome = before;
            individual.CalculatePunishment();
            // CalculatePunishment must leave the set chromosome unchanged.
            Assert.Equal(before, individual.Chromosome);
            AssertConserves(individual.Activities());
        }

        [Fact]
        public void GenesDecodeWithinRangeAndCrossOverTakesEachBitFromAParent()
        {
            for (int value = 0; value <= 100; value++)
                Assert.Equal(value, _binaryChromosome.Decode(_binaryChromosome.CreateChromosome(3) + _binaryChromosome.CreateChromosome(value), 1));
            // All ones is 127, clamped to the range 100.
            Assert.Equal(100, _binaryChromosome.Decode("1111111", 0));
            string child = _binaryChromosome.UniformCrossOver("00001111", "00110011");
            // The parents agree on the first two and last two bits, so the child must keep them.
            Assert.Matches("^00[01]{4}11$", child);
        }
    }
}
