/*
 * Base for individuals whose values live in one binary string of _genes fixed-width genes.
 * Subclasses fill _chromosome in InitializeIndividual and set _punishment in CalculatePunishment,
 * where DecodeChromosome can turn the bits back into integers.
 */
using System;
using System.Linq;

namespace GeneticLibrary
{
    public abstract class BinaryIndividual : IIndividual
    {
        protected int _genes;
        /// <summary>
        /// Not allocated here, so a subclass must create it with at least _genes entries before
        /// DecodeChromosome runs.
        /// </summary>
        protected int[] _values;
        protected string _chromosome;
        protected float _punishment;
        protected BinaryChromosome _binaryChromosome;
        private int _numberOfMutations;

        public BinaryIndividual(int Precision, int Max, int Min, int Genes, int NumberOfMutations)
        {
            _genes = Genes;
            _numberOfMutations = NumberOfMutations;
            _binaryChromosome = new BinaryChromosome(Precision, Max, Min);
        }

        public string Chromosome
        {
            get { return _chromosome; }
            set { _chromosome = value; }
        }

        public float Punishment
        {
            get { return _punishment; }
        }

        public abstract void InitializeIndividual();

        public abstract void CalculatePunishment();

        protected void DecodeChromosome()
        {
            for (int i = 0; i < _genes; i++)
                _values[i] = _binaryChromosome.Decode(_chromosome, i);
        }

        public virtual void Mutate()
        {
            char[] bits = _chromosome.ToCharArray();
            // Ordering positions by random keys and taking the first _numberOfMutations picks
            // distinct positions, so exactly that many bits flip, or every bit when the count
            // exceeds the length.
            foreach (int i in Enumerable.Range(0, bits.Length).OrderBy(position => Random.Shared.Next()).Take(_numberOfMutations))
                bits[i] = bits[i] == '0' ? '1' : '0';
            _chromosome = new string(bits);
        }
    }
}
