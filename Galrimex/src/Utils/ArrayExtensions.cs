namespace Galrimex.Utils
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// Fill an array with values
        /// </summary>
        /// <returns>The same underlying array object populated</returns>
        public static T[] Populate<T>(this T[] arr, T value)
        {
            // The array is filled in place; a null array throws.
            for (var idx = 0; idx < arr.Length; idx++)
            {
                arr[idx] = value;
            }

            // Returned only to allow chaining; the caller's array is already changed.
            return arr;
        }
    }
}
