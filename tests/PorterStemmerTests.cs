/*
 * Checks the Porter stemmer against the word pairs given for each step of the algorithm. xUnit
 * runs StemsThePublishedExamples once for every InlineData pair.
 */
using PorterStemmerAlgorithm;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The examples given with each step of Porter's algorithm.
    /// </summary>
    public class PorterStemmerTests
    {
        /// <summary>
        /// Held as StemmerInterface, so only the interface method stemTerm is exercised, the way
        /// other code calls it.
        /// </summary>
        private readonly StemmerInterface m_stemmer = new PorterStemmer();

        /// <summary>
        /// Plurals (1a), -ed/-ing and y (1b, 1c), double suffixes (2, 3), endings (4) and the final
        /// e and ll (5).
        /// </summary>
        [Theory]
        [InlineData("caresses", "caress"), InlineData("ponies", "poni"), InlineData("ties", "ti"), InlineData("caress", "caress"), InlineData("cats", "cat")]
        [InlineData("feed", "feed"), InlineData("agreed", "agre"), InlineData("plastered", "plaster"), InlineData("bled", "bled"),
         InlineData("motoring", "motor"), InlineData("sing", "sing"), InlineData("conflated", "conflat"), InlineData("troubled", "troubl"),
         InlineData("sized", "size"), InlineData("hopping", "hop"), InlineData("tanned", "tan"), InlineData("falling", "fall"),
         InlineData("hissing", "hiss"), InlineData("fizzed", "fizz"), InlineData("failing", "fail"), InlineData("filing", "file"),
         InlineData("happy", "happi"), InlineData("sky", "sky")]
        [InlineData("relational", "relat"), InlineData("conditional", "condit"), InlineData("rational", "ration"),
         InlineData("digitizer", "digit"), InlineData("operator", "oper"), InlineData("feudalism", "feudal"),
         InlineData("decisiveness", "decis"), InlineData("hopefulness", "hope"), InlineData("callousness", "callous"),
         InlineData("triplicate", "triplic"), InlineData("formative", "form"), InlineData("electrical", "electr"), InlineData("goodness", "good")]
        [InlineData("revival", "reviv"), InlineData("allowance", "allow"), InlineData("inference", "infer"), InlineData("airliner", "airlin"),
         InlineData("adjustable", "adjust"), InlineData("replacement", "replac"), InlineData("adoption", "adopt"), InlineData("communism", "commun"),
         InlineData("effective", "effect"), InlineData("probate", "probat"), InlineData("rate", "rate"), InlineData("cease", "ceas"),
         InlineData("controll", "control"), InlineData("roll", "roll"), InlineData("is", "is")]
        public void StemsThePublishedExamples(string word, string stem)
        {
            // Several pairs expect no change: "feed", "bled" and "sing" keep their endings because
            // the stem before them is too short or has no vowel, "sky" keeps its y for the same
            // reason, and "roll" keeps ll while "controll" loses an l; "hopping" drops a doubled
            // consonant and "filing" gets its e back.
            Assert.Equal(stem, m_stemmer.stemTerm(word));
        }
    }
}
