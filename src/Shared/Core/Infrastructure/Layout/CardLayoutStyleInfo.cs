/*
 * Describes a card layout style by name, layout type, column count and approximate column width in
 * dp, all set only in the constructor. Equality checks only StyleName and LayoutType, so two infos
 * that differ only in column count or width compare equal.
 */
namespace Shared.Core.Infrastructure.Layout
{
    public class CardLayoutStyleInfo
    {
        public CardLayoutStyleInfo(string styleName, string layoutType, int numOfColumns, int approximateColumnWidthDip)
        {
            StyleName = styleName;
            LayoutType = layoutType;
            NumOfColumns = numOfColumns;
            ApproximateColumnWidthDip = approximateColumnWidthDip;
        }

        public string StyleName { get; private set; }

        public string LayoutType { get; private set; }

        public int NumOfColumns { get; private set; }

        public int ApproximateColumnWidthDip { get; private set; }

        public override bool Equals(object rhs)

        {
            var rhsAsInfo = rhs as CardLayoutStyleInfo;
            return rhsAsInfo != null
                && StyleName == rhsAsInfo.StyleName
                && LayoutType == rhsAsInfo.LayoutType;
        }

		public override int GetHashCode()
		{
            var nonzeroPrimeLayoutStyleVal = 17;
            var style = 23;

            var hash = nonzeroPrimeLayoutStyleVal;
            // Hashes the same two fields that Equals compares, so equal infos always get equal
            // hash codes.
            hash = hash * style + StyleName.GetHashCode();
            hash = hash * style + LayoutType.GetHashCode();
            return hash;
		}
	}
}
