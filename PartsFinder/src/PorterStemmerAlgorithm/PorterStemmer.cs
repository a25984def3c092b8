/*
 * Stems a word by running it through the steps in a fixed order, each step taking the previous
 * result. The steps handle plural and past endings, then y to i, then two tables that map longer
 * suffixes to shorter ones, then a list of suffixes removed outright, and last a final e and a
 * double l. Most rules depend on the measure of the part before the suffix, counted by Measure
 * using IsConsonant, so a suffix goes only when enough of the word is left. No state is kept
 * between calls.
 */
using System;

namespace PorterStemmerAlgorithm
{
    /// <summary>
    /// Reduces an English word in lower case to its stem with Porter's suffix-stripping algorithm
    /// (steps 1a to 5b): "motoring" gives "motor", "relational" gives "relate". Words of two
    /// letters or fewer are returned as they are.
    /// </summary>
    public class PorterStemmer : StemmerInterface
    {
        #region rule tables
        /// <summary>
        /// Each row maps a suffix to its replacement. ReplaceLongest picks the longest suffix the
        /// word ends with, so a word ending in "ational" uses that row and not "tional".
        /// </summary>
        private static readonly string[,] Step2Rules = {
            { "ational", "ate" }, { "tional", "tion" }, { "enci", "ence" }, { "anci", "ance" },
            { "izer", "ize" }, { "abli", "able" }, { "alli", "al" }, { "entli", "ent" }, { "eli", "e" },
            { "ousli", "ous" }, { "ization", "ize" }, { "ation", "ate" }, { "ator", "ate" },
            { "alism", "al" }, { "iveness", "ive" }, { "fulness", "ful" }, { "ousness", "ous" },
            { "aliti", "al" }, { "iviti", "ive" }, { "biliti", "ble" } };
        private static readonly string[,] Step3Rules = {
            { "icate", "ic" }, { "ative", "" }, { "alize", "al" }, { "iciti", "ic" }, { "ical", "ic" },
            { "ful", "" }, { "ness", "" } };
        /// <summary>
        /// Step4 removes these with no replacement, longest match first: "replacement" matches
        /// "ement", "ment" and "ent" and loses "ement".
        /// </summary>
        private static readonly string[] Step4Suffixes = {
            "al", "ance", "ence", "er", "ic", "able", "ible", "ant", "ement", "ment", "ent", "ion",
            "ou", "ism", "ate", "iti", "ous", "ive", "ize" };
        #endregion

        /// <summary>
        /// Returns the stem of the term.
        /// </summary>
        public string stemTerm(string s)
        {
            // Null and empty input are also returned without running any step.
            if (String.IsNullOrEmpty(s) || s.Length <= 2)
            {
                return s;
            }
            string word = Step1a(s);
            word = Step1b(word);
            word = Step1c(word);
            word = ReplaceLongest(word, Step2Rules, 0);
            word = ReplaceLongest(word, Step3Rules, 0);
            word = Step4(word);
            word = Step5(word);
            return word;
        }

        #region steps
        private static string Step1a(string word)
        {
            // Both cases drop two letters: "caresses" gives "caress" and "ponies" gives "poni". A
            // final "ss" is kept, so "caress" is unchanged while "cats" gives "cat".
            if (word.EndsWith("sses") || word.EndsWith("ies"))
            {
                return word.Substring(0, word.Length - 2);
            }
            if (word.EndsWith("s") && !word.EndsWith("ss"))
            {
                return word.Substring(0, word.Length - 1);
            }
            return word;
        }

        private static string Step1b(string word)
        {
            if (word.EndsWith("eed"))
            {
                // Only a stem with measure above zero loses the d: "agreed" gives "agree", but
                // "feed" stays.
                return Measure(word, word.Length - 3) > 0 ? word.Substring(0, word.Length - 1) : word;
            }
            string stem = null;
            if (word.EndsWith("ed"))
            {
                stem = word.Substring(0, word.Length - 2);
            }
            else if (word.EndsWith("ing"))
            {
                stem = word.Substring(0, word.Length - 3);
            }
            // The ed or ing ending goes only when a vowel remains before it, so "sing" is kept
            // while "motoring" becomes "motor".
            if (stem == null || !ContainsVowel(stem, stem.Length))
            {
                return word;
            }
            if (stem.EndsWith("at") || stem.EndsWith("bl") || stem.EndsWith("iz"))
            {
                return stem + "e";
            }
            // A doubled consonant is cut to one letter unless it is l, s or z: "hopping" gives
            // "hop", and "falling" keeps "fall".
            if (EndsWithDoubleConsonant(stem, stem.Length))
            {
                char last = stem[stem.Length - 1];
                return (last == 'l' || last == 's' || last == 'z') ? stem : stem.Substring(0, stem.Length - 1);
            }
            // A stem of measure 1 that ends consonant-vowel-consonant gets an e back: "filing"
            // gives "fil", then "file".
            if (Measure(stem, stem.Length) == 1 && EndsCvc(stem, stem.Length))
            {
                return stem + "e";
            }
            return stem;
        }

        private static string Step1c(string word)
        {
            // The vowel test leaves out the final y itself, so "happy" gives "happi" but "sky"
            // stays.
            if (word.EndsWith("y") && ContainsVowel(word, word.Length - 1))
            {
                return word.Substring(0, word.Length - 1) + "i";
            }
            return word;
        }

        private static string Step4(string word)
        {
            string suffix = null;
            foreach (string candidate in Step4Suffixes)
            {
                if (word.EndsWith(candidate) && (suffix == null || candidate.Length > suffix.Length))
                {
                    suffix = candidate;
                }
            }
            if (suffix == null)
            {
                return word;
            }
            int stemLength = word.Length - suffix.Length;
            // The stem must have a measure above one, and "ion" goes only after s or t: "adoption"
            // gives "adopt", which has measure 2 and a t before the ion.
            if (Measure(word, stemLength) <= 1)
            {
                return word;
            }
            if (suffix == "ion" && !(stemLength > 0 && (word[stemLength - 1] == 's' || word[stemLength - 1] == 't')))
            {
                return word;
            }
            return word.Substring(0, stemLength);
        }

        private static string Step5(string word)
        {
            if (word.EndsWith("e"))
            {
                int stemLength = word.Length - 1;
                int m = Measure(word, stemLength);
                // A final e goes when the stem measure is above one, or is exactly one without a
                // consonant-vowel-consonant end. So "rate" keeps its e, and "cease" gives "ceas".
                if (m > 1 || (m == 1 && !EndsCvc(word, stemLength)))
                {
                    word = word.Substring(0, stemLength);
                }
            }
            // A double l at the end is cut to one when the word's measure is above one, so
            // "controll" gives "control".
            if (word.EndsWith("ll") && Measure(word, word.Length) > 1)
            {
                word = word.Substring(0, word.Length - 1);
            }
            return word;
        }

        /// <summary>
        /// Applies the rule with the longest matching suffix, if the stem before it has a measure
        /// above minimumMeasure.
        /// </summary>
        private static string ReplaceLongest(string word, string[,] rules, int minimumMeasure)
        {
            int best = -1;
            for (int i = 0; i < rules.GetLength(0); i++)
            {
                if (word.EndsWith(rules[i, 0]) && (best < 0 || rules[i, 0].Length > rules[best, 0].Length))
                {
                    best = i;
                }
            }
            if (best < 0)
            {
                return word;
            }
            int stemLength = word.Length - rules[best, 0].Length;
            // With minimumMeasure 0, the stem must hold at least one vowel-consonant sequence;
            // otherwise the word is returned whole and no shorter rule is tried.
            return Measure(word, stemLength) > minimumMeasure ? word.Substring(0, stemLength) + rules[best, 1] : word;
        }
        #endregion

        #region letter tests
        /// <summary>
        /// a, e, i, o and u are vowels; y is a vowel when it follows a consonant.
        /// </summary>
        private static bool IsConsonant(string word, int i)
        {
            // Upper-case letters fall to the default case and count as consonants.
            switch (word[i])
            {
                case 'a':
                case 'e':
                case 'i':
                case 'o':
                case 'u':
                    return false;
                case 'y':
                    // A y is a consonant at the start of a word or after a vowel: in "toy" it is a
                    // consonant, and in "syzygy" the second letter is a vowel.
                    return i == 0 || !IsConsonant(word, i - 1);
                default:
                    return true;
            }
        }

        /// <summary>
        /// The number of vowel-consonant sequences m in the first length letters, read as
        /// [C](VC)^m[V].
        /// </summary>
        private static int Measure(string word, int length)
        {
            int m = 0;
            bool previousVowel = false;
            for (int i = 0; i < length; i++)
            {
                bool consonant = IsConsonant(word, i);
                // The count rises each time a consonant follows a vowel: "trouble" reads t r, o u,
                // b l, e and gives 1, and "troubles" gives 2.
                if (consonant && previousVowel)
                {
                    m++;
                }
                previousVowel = !consonant;
            }
            return m;
        }

        private static bool ContainsVowel(string word, int length)
        {
            for (int i = 0; i < length; i++)
            {
                if (!IsConsonant(word, i))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool EndsWithDoubleConsonant(string word, int length)
        {
            return length >= 2 && word[length - 1] == word[length - 2] && IsConsonant(word, length - 1);
        }

        /// <summary>
        /// Consonant-vowel-consonant at the end, where the last consonant is not w, x or y.
        /// </summary>
        private static bool EndsCvc(string word, int length)
        {
            // This needs at least three letters: "hop" passes, while "snow" and "box" fail on
            // their last letter.
            if (length < 3 || !IsConsonant(word, length - 1) || IsConsonant(word, length - 2) || !IsConsonant(word, length - 3))
            {
                return false;
            }
            char last = word[length - 1];
            return last != 'w' && last != 'x' && last != 'y';
        }
        #endregion
    }
}
