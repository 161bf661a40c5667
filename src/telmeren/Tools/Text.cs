namespace telmeren.Tools
{
    public static class Text
    {
        /// <summary>
        /// Returns the path unchanged when it fits in length characters, else puts "..." in place
        /// of its middle, keeping its start and its file name as far as they fit.
        /// </summary>
        public static string ShrinkPath(string path, int length)
        {
            if (path.Length <= length)
            {
                return path;
            }
            int separator = path.LastIndexOfAny(new[] { '/', '\\' });
            string fileName = separator < 0 ? path : path.Substring(separator);
            if (fileName.Length > length - 3)
            {
                return "..." + path.Substring(path.Length - (length - 3));
            }
            return path.Substring(0, length - 3 - fileName.Length) + "..." + fileName;
        }
    }
}
