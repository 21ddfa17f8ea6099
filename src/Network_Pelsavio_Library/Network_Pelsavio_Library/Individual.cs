/*
 * Models a genetic-algorithm individual for a ten-activity flow problem. Five activities are
 * encoded as binary genes in _values, and the other five are derived from them into _otherValues.
 * InitializeIndividual randomly splits the total quantity among the genes and encodes them.
 * CalculatePunishment decodes the chromosome and repairs the genes against capacities and flow
 * balance. It then re-encodes them and scores the result as a capacity-penalised total cost.
 */
using System;
using GeneticLibrary;

namespace Network_Pelsavio_Library
{
    public partial class Individual : BinaryIndividual, IIndividual
    {
        //objective function parameters
        private int _totalQuantity;
        /// <summary>
        /// Unit cost per activity, indexed in the order Activities returns; CalculatePunishment
        /// reads indices 0 through 9.
        /// </summary>
        private int[] _costs;
        //constraint capacities
        private int[] _capacities;
        /// <summary>
        /// Derived activities; sized by Genes, so Genes must be at least 5 for the reads at indices
        /// 0 to 4.
        /// </summary>
        private int[] _otherValues;

        private Random _random;


        public Individual(int Precision, int Max, int Min, int Genes, int NumberOfMutations, int TotalQuantity,
            int[] Costs, int[] Capacities, int Seed)
            : base(Precision, Max, Min, Genes, NumberOfMutations)
        {
            _totalQuantity = TotalQuantity;
            _costs = Costs;
            _capacities = Capacities;
            _otherValues = new int[Genes];
            // Each individual owns its generator, so different seeds give different initial splits
            // and repair choices.
            _random = new Random(Seed);
            InitializeIndividual();
        }

        public override void InitializeIndividual()
        {
            // Each split feeds the next: part of the total goes to decisions2, and sums of earlier
            // parts become the quantities for decisions3 and decisions4.
            int[] decisions1 = new int[2];
            GenerateQuantity(ref decisions1, _totalQuantity);

            int[] decisions2 = new int[3];
            GenerateQuantity(ref decisions2, decisions1[0]);

            int[] decisions3 = new int[2];
            GenerateQuantity(ref decisions3, decisions1[1] + decisions2[0]);

            int[] decisions4 = new int[2];
            GenerateQuantity(ref decisions4, decisions3[1] + decisions2[2]);
            // Only the first five genes are set here; any further genes stay zero.
            _values = new int[_genes];
            _values[0] = decisions1[0];
            _values[1] = decisions2[0];
            _values[2] = decisions2[1];
            _values[3] = decisions3[0];
            _values[4] = decisions4[0];


            // Must run after _values is filled, since the chromosome is built from it.
            CreateChromosome();
        }

        private void CreateChromosome()
        {
            _chromosome = "";
            for (int i = 0; i < _genes; i++)
                _chromosome += _binaryChromosome.CreateChromosome(_values[i]);
        }

        /// <summary>
        /// Adds one unit at a time to a randomly chosen slot, so the slots grow by exactly
        /// Quantity. For example, 3 units into 2 slots could give [1,2]. A zero or negative
        /// Quantity adds nothing.
        /// </summary>
        private void GenerateQuantity(ref int[] Decisions, int Quantity)
        {
            for (int i = 0; i < Quantity; i++)
                Decisions[_random.Next(Decisions.Length)]++;
        }

        private int CalculateQuantity(int[] Activities)
        {
            int result = 0;
            foreach (var item in Activities)
                result += item;
            return result;
        }

        public void Display()
        {
            Console.WriteLine(_values[0]);
            Console.WriteLine(_otherValues[0]);
            Console.WriteLine(_values[1]);
            Console.WriteLine(_values[2]);
            Console.WriteLine(_otherValues[1]);
            Console.WriteLine(_values[3]);
            Console.WriteLine(_otherValues[2]);
            Console.WriteLine(_values[4]);
            Console.WriteLine(_otherValues[3]);
            Console.WriteLine(_otherValues[4]);
        }

        /// <summary>
        /// Interleaves genes and derived values into the ten activity positions that _costs and
        /// _capacities are indexed by.
        /// </summary>
        public int[] Activities()
        {
            int[] nw = new int[10];
            nw[0] = _values[0];
            nw[1] = _otherValues[0];
            nw[2] = _values[1];
            nw[3] = _values[2];
            nw[4] = _otherValues[1];
            nw[5] = _values[3];
            nw[6] = _otherValues[2];
            nw[7] = _values[4];
            nw[8] = _otherValues[3];
            nw[9] = _otherValues[4];
            return nw;
        }

        public override void CalculatePunishment()
        {
            DecodeChromosome();

            //reduce values that exceed their capacities
            while (_values[0] > _capacities[0])
                _values[0]--;
            // Capacity indices follow activity positions: gene 1 is activity 2, so it is checked
            // against _capacities[2].
            while (_values[1] > _capacities[2])
                _values[1]--;
            while (_values[2] > _capacities[3])
                _values[2]--;
            while (_values[3] > _capacities[5])
                _values[3]--;
            while (_values[4] > _capacities[7])
                _values[4]--;

            //reduce x2
            _otherValues[0] = _totalQuantity - _values[0];
            // Trims genes 1 and 2 one unit at a time, picking randomly between them, until their
            // sum is no more than gene 0. For example, with 6, 3 and 4, one unit is removed,
            // giving a sum of 6.
            while (_values[1] + _values[2] > _values[0])
                if (_random.Next(2) == 0 && _values[1] > 0)
                    _values[1]--;
                else if (_values[2] > 0)
                    _values[2]--;

            // Whatever part of gene 0 is not taken by genes 1 and 2 becomes derived activity 1.
            _otherValues[1] = _values[0] - (_values[1] + _values[2]);
            while (_otherValues[0] + _values[1] < _values[3])
                _values[3]--;
            _otherValues[2] = _otherValues[0] + _values[1] - _values[3];
            while (_otherValues[1] + _otherValues[2] < _values[4])
                _values[4]--;
            _otherValues[3] = _values[3] + _values[4] + _values[2];
            _otherValues[4] = _otherValues[2] + _otherValues[1] - _values[4];
            // Genes were already clamped, so only the five derived activities can add to severity.
            int severity = 0;
            if (_otherValues[0] > _capacities[1]) severity++;
            if (_otherValues[1] > _capacities[4]) severity++;
            if (_otherValues[2] > _capacities[6]) severity++;
            if (_otherValues[3] > _capacities[8]) severity++;
            if (_otherValues[4] > _capacities[9]) severity++;


            // Re-encodes the repaired values so the chromosome matches the scored solution.
            CreateChromosome();

            _punishment = _values[0] * _costs[0] + _otherValues[0] * _costs[1] + _values[1] * _costs[2] +
                   _values[2] * _costs[3] + _otherValues[1] * _costs[4] + _values[3] * _costs[5] +
                   _otherValues[2] * _costs[6] + _values[4] * _costs[7] + _otherValues[3] * _costs[8] +
                   _otherValues[4] * _costs[9];
            // Each exceeded capacity doubles the cost; with severity 2, a cost of 100 becomes 400.
            _punishment = Convert.ToSingle(_punishment * Math.Pow(2, severity));
        }

        public override void Mutate()
        {
            base.Mutate();
        }
    }
}
