/*
 * Parses and evaluates a condition over ChainerServices.DataStore by recursive descent over the
 * tokens TokenString made. Evaluate resets the read position and calls ParseOr, which goes down
 * through ParseAnd, ParseNot, ParseComparison and ParsePrimary in turn. So "or" binds loosest, and
 * after brackets a comparison binds tightest. Each level returns a raw value (bool, double, string
 * or a stored object), and Text, TryNumber and ToBoolean convert it where an operator needs one.
 * The position is the only state, so Evaluate can run again and reads the store afresh each time.
 */
using System;
using System.Globalization;

namespace Garletor.Tools.Chainer.Customisation
{
    /// <summary>
    /// A condition over the data store, e.g. <c>[InstallType] == "Server" and not ([MemoryMB] &lt; 2048)</c>.
    /// A [Name] stands for the data store's value of that name (a missing name is an error); numbers and
    /// numeric texts compare as numbers, other values as texts (==, != ignore case). and/&amp;&amp;, or/||,
    /// not/! take truth values: true and false, texts "true"/"false", and numbers (non-zero is true).
    /// </summary>
    /// <typeparam name="T">The type of the value the condition gives.</typeparam>
    public class Expression<T>
    {
        private readonly TokenString tokenString;
        /// <summary>
        /// Index of the next unread token; only Accept and ParsePrimary move it.
        /// </summary>
        private int position;

        public Expression(TokenString tokenString)
        {
            this.tokenString = tokenString ?? throw new ArgumentNullException("tokenString");
        }

        /// <summary>
        /// Evaluates the condition with the data store's current values.
        /// </summary>
        public T Evaluate()
        {
            // Reset here so the same Expression can be evaluated again, for example after the data
            // store changes.
            this.position = 0;
            var value = this.ParseOr();
            // Tokens left over mean the text is not one expression: "[A] < 1 < 2" stops after the
            // first comparison and fails on the second '<'.
            if (this.position < this.tokenString.Tokens.Count)
            {
                throw this.Unexpected();
            }
            if (typeof(T) == typeof(bool))
            {
                // For bool, ToBoolean lets a text "true" or a number be the result; other types go
                // through ChangeType, so a comparison asked for as string gives "True".
                return (T)(object)ToBoolean(value);
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        private string Peek()
        {
            // Null marks the end of the tokens, which callers test instead of the count.
            return this.position < this.tokenString.Tokens.Count ? this.tokenString.Tokens[this.position] : null;
        }

        private bool Accept(params string[] tokens)
        {
            var next = this.Peek();
            // Matching ignores case, so AND, Or and NOT work as well as the symbols.
            if (next != null && Array.Exists(tokens, t => string.Equals(t, next, StringComparison.OrdinalIgnoreCase)))
            {
                this.position++;
                return true;
            }
            return false;
        }

        private FormatException Unexpected()
        {
            var next = this.Peek();
            return new FormatException((next == null ? "Unexpected end" : "Unexpected '" + next + "'") + " in condition: " + this.tokenString);
        }

        private object ParseOr()
        {
            var value = this.ParseAnd();
            while (this.Accept("||", "or"))
            {
                var right = this.ParseAnd();
                // Both operands are parsed, and so read from the store, before they are combined:
                // a missing name on the right throws even when the left already decides.
                value = ToBoolean(value) | ToBoolean(right);
            }
            return value;
        }

        private object ParseAnd()
        {
            var value = this.ParseNot();
            while (this.Accept("&&", "and"))
            {
                var right = this.ParseNot();
                value = ToBoolean(value) & ToBoolean(right);
            }
            return value;
        }

        private object ParseNot()
        {
            if (this.Accept("!", "not"))
            {
                // Recursing into ParseNot and then down to a comparison means "not [A] == 1"
                // negates the whole comparison, and "not not x" works.
                return !ToBoolean(this.ParseNot());
            }
            return this.ParseComparison();
        }

        private object ParseComparison()
        {
            var left = this.ParsePrimary();
            // Peeked before Accept moves past it, so the operator is still known below.
            var op = this.Peek();
            if (!this.Accept("==", "!=", "<", "<=", ">", ">="))
            {
                return left;
            }
            var right = this.ParsePrimary();

            double leftNumber, rightNumber;
            int order;
            // Numeric texts count as numbers too: "10" < "9" compares 10 with 9 and is false,
            // where text order would make it true.
            if (TryNumber(left, out leftNumber) && TryNumber(right, out rightNumber))
            {
                order = leftNumber.CompareTo(rightNumber);
            }
            else if (op == "==" || op == "!=")
            {
                // Equality of texts ignores case, so "Server" == "server" is true.
                order = string.Compare(Text(left), Text(right), StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                // Ordering of texts is ordinal and case-sensitive: "Server" < "server" is true,
                // because 'S' sorts before 's'.
                order = string.CompareOrdinal(Text(left), Text(right));
            }

            switch (op)
            {
                case "==": return order == 0;
                case "!=": return order != 0;
                case "<": return order < 0;
                case "<=": return order <= 0;
                case ">": return order > 0;
                // Only >= can be left, since Accept took one of the six operators.
                default: return order >= 0;
            }
        }

        private object ParsePrimary()
        {
            var token = this.Peek();
            // A ')' is refused before the position moves, so the error names it.
            if (token == null || token == ")")
            {
                throw this.Unexpected();
            }
            // Consumed here; the failure path at the end steps back so Unexpected names the bad
            // token.
            this.position++;
            if (token == "(")
            {
                var value = this.ParseOr();
                if (!this.Accept(")"))
                {
                    throw this.Unexpected();
                }
                return value;
            }
            if (token[0] == '[')
            {
                // The brackets are stripped, and the tokenizer guarantees the closing one; the
                // dictionary indexer throws for an unknown name.
                return ChainerServices.DataStore[token.Substring(1, token.Length - 2)];
            }
            if (token[0] == '"' || token[0] == '\'')
            {
                // The quotes are stripped, and the text inside is returned as it stands, with no
                // escapes.
                return token.Substring(1, token.Length - 2);
            }
            if (string.Equals(token, "true", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            if (string.Equals(token, "false", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            double number;
            // Invariant culture, so "1.5" reads the same everywhere; a word that is none of these,
            // such as a bare Name, fails below.
            if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }
            this.position--;
            throw this.Unexpected();
        }

        private static string Text(object value)
        {
            // Null becomes an empty text, and numbers use invariant format, so 2048.0 gives
            // "2048".
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        private static bool TryNumber(object value, out double number)
        {
            // Booleans never count as numbers, so true == 1 compares the texts "True" and "1" and
            // is false.
            if (value is bool || value == null)
            {
                number = 0;
                return false;
            }
            return double.TryParse(Text(value), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        private static bool ToBoolean(object value)
        {
            if (value is bool)
            {
                return (bool)value;
            }
            bool truth;
            // Texts "true" or "false" in any case and with surrounding spaces come first, then
            // numbers ("0" is false, 2.5 is true); anything else throws.
            if (bool.TryParse(Text(value).Trim(), out truth))
            {
                return truth;
            }
            double number;
            if (TryNumber(value, out number))
            {
                return number != 0;
            }
            throw new FormatException("'" + Text(value) + "' is not true or false.");
        }
    }
}
