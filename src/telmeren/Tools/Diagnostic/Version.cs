using System;
using System.Linq;

namespace telmeren.Tools.Diagnostic
{
    /// <summary>
    /// A version as the program writes them: numbers separated by dots, optionally followed by
    /// "+" and build metadata, for example "1.2.3+ab12".
    /// </summary>
    public sealed class Version : IComparable<Version>
    {
        private readonly int[] numbers;
        private readonly string? metadata;

        private Version(int[] numbers, string? metadata)
        {
            this.numbers = numbers;
            this.metadata = metadata;
        }

        public static Version Parse(string text)
        {
            int plus = text.IndexOf('+');
            string core = plus < 0 ? text : text.Substring(0, plus);
            return new Version(core.Split('.').Select(int.Parse).ToArray(), plus < 0 ? null : text.Substring(plus + 1));
        }

        /// <summary>
        /// Compares the numbers as numbers, a missing one counting as 0; the metadata does not count.
        /// </summary>
        public int CompareTo(Version? other)
        {
            if (other == null)
            {
                return 1;
            }
            for (int i = 0; i < Math.Max(numbers.Length, other.numbers.Length); i++)
            {
                int compared = (i < numbers.Length ? numbers[i] : 0).CompareTo(i < other.numbers.Length ? other.numbers[i] : 0);
                if (compared != 0)
                {
                    return compared;
                }
            }
            return 0;
        }

        public override string ToString() => string.Join(".", numbers) + (metadata == null ? "" : "+" + metadata);
    }
}
