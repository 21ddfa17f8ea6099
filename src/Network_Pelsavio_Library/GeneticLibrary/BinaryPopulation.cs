/*
 * Runs a generational loop over a list of individuals that a subclass fills. Each round sorts by
 * punishment, lowest first, and overwrites every individual after the first _parents with a child
 * of two random parents from the front. Punishments are computed once before the loop, so the sort
 * sees fresh values only if CrossOver refreshes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GeneticLibrary
{
    public abstract class BinaryPopulation
    {
        protected List<IIndividual> _individualCollection = new List<IIndividual>();
        protected Random _random = new Random();
        protected BinaryChromosome _binaryChromosome;
        private int _parents;
        private int _iterations;

        public BinaryPopulation(int PopulationSize, double SelectionPercent, double MutationPercent, int Iterations,
            int Precision, int Max, int Min, int Genes)
        {
            // Convert.ToInt32 rounds, so 0.5 of 50 gives 25 parents.
            _parents = Convert.ToInt32(SelectionPercent * PopulationSize);
            _iterations = Iterations;
            _binaryChromosome = new BinaryChromosome(Precision, Max, Min);
        }

        public IIndividual this[int Index]
        {
            get { return _individualCollection[Index]; }
        }

        public abstract void CrossOver(int Child, int ParentA, int ParentB);

        public IIndividual Run()
        {
            _individualCollection.ForEach(individual => individual.CalculatePunishment());
            for (int iteration = 0; iteration < _iterations; iteration++)
            {
                //the best SelectionPercent stay as parents, the rest are bred from them
                _individualCollection.Sort((a, b) => a.Punishment.CompareTo(b.Punishment));
                for (int i = _parents; i < _individualCollection.Count; i++)
                    CrossOver(i, _random.Next(_parents), _random.Next(_parents));
            }
            // MinBy returns null if the list is empty.
            return _individualCollection.MinBy(individual => individual.Punishment);
        }
    }
}
