/*
 * Exercises small utility extensions: sequence helpers, argument checks, case-insensitive enum
 * parsing, flag arithmetic on long values, and validation of a property setter against its
 * attributes.
 */
using System;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Garletor.Core.Utilities;
using Garletor.Core.Utilities.Validation;
using Xunit;

namespace Garletor.Foundation.Tests
{
    public class ExtensionsTests
    {
        [Flags]
        private enum Access { None = 0, Read = 1, Write = 2, Delete = 4 }

        private class Order
        {
            private int _count;

            [Range(1, 5)]
            public int Count
            {
                get { return _count; }
                // The setter is kept out of inlining and calls Validate before assigning, so a
                // value that the Range attribute rejects never reaches _count.
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { PropertyValueValidator.Validate(this, value); _count = value; }
            }
        }

        [Fact]
        public void SequenceHelpersSubtractFlattenCastAndCopy()
        {
            // Subtract removes elements found in the second sequence and keeps duplicates of the
            // rest: 1,2,3,3,4 minus 2,4 leaves 1,3,3.
            Assert.Equal(new[] { 1, 3, 3 }, new[] { 1, 2, 3, 3, 4 }.Subtract(new[] { 2, 4 }).ToArray());
            Assert.Equal(new[] { 1, 2, 3 }, new[] { new[] { 1 }, new int[0], new[] { 2, 3 } }.Flatten().ToArray());
            // TryCast skips elements that are not strings, null included, whereas LINQ's Cast on
            // the next line throws on them.
            Assert.Equal(new[] { "a", "b" }, new object[] { "a", 1, null, "b" }.TryCast<string>().ToArray());
            Assert.Throws<InvalidCastException>(() => new object[] { 1 }.Cast<string>().ToList());
            var target = new int[4];
            // CopyTo writes from the given index: copying 7,8 at index 1 into four zeros gives
            // 0,7,8,0.
            new[] { 7, 8 }.CopyTo(target, 1);
            Assert.Equal(new[] { 0, 7, 8, 0 }, target);
            Assert.Equal(new[] { 5, 6 }, 5.AsEnumerable().Concat(6).ToArray());
        }

        [Fact]
        public void ChecksThrowForMissingOrWrongArguments()
        {
            Assert.Throws<ArgumentNullException>(() => ((string)null).CheckNotNull("name"));
            Assert.Throws<ArgumentException>(() => 3.CheckTypeNotNull<string>("item"));
            Assert.Equal("x", "x".CheckTypeNotNull<string>("item"));
            Assert.Throws<ArgumentException>(() => "".CheckNotNullOrEmpty("empty", "value"));
            Assert.Throws<InvalidOperationException>(() => new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".none")).ValidateExists("file"));
            Assert.True(((string)null).IsNullOrEmpty());
        }

        [Fact]
        public void EnumNamesParseIgnoringCaseAndFlagsAreTestedAndSet()
        {
            Assert.Equal(Access.Write, Enum<Access>.Parse("write"));
            // A failed TryParse leaves the out value at the enum's default, None.
            Assert.False(Enum<Access>.TryParse("nothing", out var none));
            Assert.Equal(Access.None, none);
            // 6 is Write|Delete. IsFlagSet holds only when every bit of the flag is set, so
            // Read|Write (3) fails.
            Assert.True(FlagsUtility.IsFlagSet(6L, Access.Write));
            Assert.False(FlagsUtility.IsFlagSet(6L, Access.Read | Access.Write));
            // Clearing Write (2) from 7 gives 5, and setting it on Read|Delete (5) gives 7.
            Assert.Equal(5L, FlagsUtility.SetFlag(7L, Access.Write, false));
            Assert.Equal(7L, FlagsUtility.SetFlag(Access.Read | Access.Delete, Access.Write, true));
        }

        [Fact]
        public void PropertySetterValidatesItsValueAgainstItsAttributes()
        {
            var order = new Order { Count = 3 };

            // 9 lies outside Range(1, 5), so the setter throws before storing and Count stays 3.
            Assert.Throws<ValidationException>(() => order.Count = 9);
            Assert.Equal(3, order.Count);
        }
    }
}
