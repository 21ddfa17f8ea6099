/*
 * Contract the population needs; lower punishment is better.
 */
namespace GeneticLibrary
{
    public interface IIndividual
    {
        float Punishment { get; }

        void CalculatePunishment();

        void Mutate();
    }
}
