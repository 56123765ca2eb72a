/*
 * Asks on the console for a base name, extension, size and file count, then writes that many files
 * of random bytes into a FILES folder on the desktop. Main parses size and count before
 * generating, so a number that fails to parse throws before any file is written.
 */
using System;
using System.IO;
class Program
{
    static void Main()
    {
        Console.WriteLine("Dateiname eingeben (ohne Erweiterung):");
        string fileName = Console.ReadLine();
        Console.WriteLine("Erweiterung auswählen (.txt, .xml, .etl, .xsd, .dll, .sys, .recipe, .raw, .bin, .sdl, .schema, .pdb, .ilk, .idp, .sql, .sqlite, .VC, .JSON, usw.):");
        string fileExtension = Console.ReadLine();
        Console.WriteLine("Dateigröße eingeben (z.B. 1KB, 500KB, 2MB, 10MB):");
        string fileSizeInput = Console.ReadLine();
        long fileSizeBytes = ParseFileSize(fileSizeInput);

        Console.WriteLine("Anzahl der Dateien eingeben (1-10):");
        string fileCountInput = Console.ReadLine();
        int numberOfFiles = ParseNumberOfFiles(fileCountInput);

        GenerateAndSaveFiles(fileName, fileExtension, fileSizeBytes, numberOfFiles);
        Console.WriteLine($"Dateien wurden erfolgreich auf dem Desktop gespeichert: {numberOfFiles} Datei(en) in einem Ordner.");
    }
    static long ParseFileSize(string input)
    {
        // Upper-casing makes the suffix case-insensitive, for example "2mb" becomes 2 × 1048576 =
        // 2097152 bytes; with no suffix the number is taken as bytes, and any other suffix makes
        // long.Parse throw.
        input = input.ToUpper();
        long multiplier = 1; // Standardmultiplikator: Bytes
        if (input.EndsWith("KB"))
        {
            multiplier = 1024;
            input = input.Substring(0, input.Length - 2);
        }
        else if (input.EndsWith("MB"))
        {
            multiplier = 1024 * 1024;
            input = input.Substring(0, input.Length - 2);
        }

        long size = long.Parse(input);
        return size * multiplier;
    }
    static int ParseNumberOfFiles(string input)
    {
        int numberOfFiles = int.Parse(input);
        // Clamps to 1..10, so "0" gives 1 and "25" gives 10.
        return numberOfFiles < 1 ? 1 : numberOfFiles > 10 ? 10 : numberOfFiles;
    }
    static void GenerateAndSaveFiles(string fileName, string fileExtension, long fileSizeBytes, int numberOfFiles)
    {
        string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        string folderPath = Path.Combine(desktopPath, "FILES");

        if (!Directory.Exists(folderPath))
        {
            Directory.CreateDirectory(folderPath);
        }

        for (int fileIndex = 1; fileIndex <= numberOfFiles; fileIndex++)
        {
            // The extension is appended as typed, so "txt" without a dot yields "name_1txt".
            string filePath = Path.Combine(folderPath, $"{fileName}_{fileIndex}{fileExtension}");
            // FileMode.Create overwrites an existing file of the same name.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
            {
                Random random = new Random();
                byte[] buffer = new byte[1024]; // 1 KB Puffer
                while (fileStream.Length < fileSizeBytes)
                {
                    random.NextBytes(buffer);
                    // Trims the last chunk to the remaining size, for example 2500 bytes are
                    // written as 1024, 1024 and then 452; a size of 0 leaves an empty file.
                    int count = (int)Math.Min(buffer.Length, fileSizeBytes - fileStream.Length);
                    fileStream.Write(buffer, 0, count);
                }
            }
        }
    }
}
