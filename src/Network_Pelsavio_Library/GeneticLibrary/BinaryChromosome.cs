/*
 * Encodes integer gene values as fixed-width binary strings, decodes them back, and mixes two
 * parent strings bit by bit. The constructor sets the gene width from the value range times the
 * precision scale, and Decode reads gene number Gene from a string of concatenated genes.
 */
using System;

namespace GeneticLibrary
{
    public class BinaryChromosome
    {
        private int _min;
        private int _scale;
        private int _range;
        private int _length;

        public BinaryChromosome(int Precision, int Max, int Min)
        {
            _min = Min;
            _scale = (int)Math.Pow(10, Precision);
            _range = (Max - Min) * _scale;
            // Grows the width until the largest pattern covers the range; with Precision 0, Max
            // 100 and Min 0 the range is 100 and the width stops at 7 bits (127).
            while ((1L << _length) - 1 < _range)
                _length++;
        }

        public string CreateChromosome(int Value)
        {
            return Convert.ToString((Value - _min) * _scale, 2).PadLeft(_length, '0');
        }

        //patterns past the range decode to Max
        public int Decode(string Chromosome, int Gene)
        {
            // The integer division by _scale drops any fraction, so with Precision above 0 a
            // decoded value is a whole number between Min and Max.
            return _min + Math.Min(Convert.ToInt32(Chromosome.Substring(Gene * _length, _length), 2), _range) / _scale;
        }

        public string UniformCrossOver(string ParentA, string ParentB)
        {
            // Each position independently takes ParentB's bit with even odds; ParentB must be at
            // least as long as ParentA.
            char[] child = ParentA.ToCharArray();
            for (int i = 0; i < child.Length; i++)
                if (Random.Shared.Next(2) == 1)
                    child[i] = ParentB[i];
            return new string(child);
        }
    }
}
