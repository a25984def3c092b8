/*
 * Declares a contract with one method that maps a term string to its stemmed form.
 */
namespace PorterStemmerAlgorithm
{
    public interface StemmerInterface
    {
        string stemTerm(string s);
    }
}
