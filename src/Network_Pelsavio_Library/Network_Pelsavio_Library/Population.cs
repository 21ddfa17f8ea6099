/*
 * Fills a binary genetic population with flow-network individuals and breeds children from them.
 * CrossOver mixes two parents uniformly into the child, and one time in four it mutates the child.
 * It then rescores the child, which also repairs it.
 */
using System;
using GeneticLibrary;

namespace Network_Pelsavio_Library
{
    public class Population : BinaryPopulation
    {
        public Population(int PopulationSize, double SelectionPercent, double MutationPercent, int Iterations, int Precision, int Max, int Min, int Genes, int TotalQuantity, int[] Costs, int[] Capacities)
            : base(PopulationSize, SelectionPercent, MutationPercent, Iterations, Precision, Max, Min, Genes)
        {
            // Each individual gets its own seed from the population's generator; the mutation
            // count is MutationPercent times PopulationSize, rounded.
            for (int i = 0; i < PopulationSize; i++)
                _individualCollection.Add(new Individual(Precision, Max, Min, Genes, Convert.ToInt32(MutationPercent * PopulationSize), TotalQuantity, Costs, Capacities, _random.Next()));
        }

        public override void CrossOver(int Child, int ParentA, int ParentB)
        {
            ((Individual)this[Child]).Chromosome = _binaryChromosome.UniformCrossOver(((Individual)this[ParentA]).Chromosome, ((Individual)this[ParentB]).Chromosome);

            // Next(4) returns 0 to 3, so mutation happens with probability one quarter.
            if (_random.Next(4) == 3)
                this[Child].Mutate();

            // Runs after any mutation, so the repair and score reflect the child's final
            // chromosome.
            this[Child].CalculatePunishment();
        }
    }
}
