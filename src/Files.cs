namespace ApplyLicenseHeader
{
    static class Files
    {
        // The notice from the appendix of the Apache License 2.0, as C# comments, followed by an
        // empty line. The copyright line is left out: the program has no year or owner to put in it.
        public const string Apache2Header =
            "// Licensed under the Apache License, Version 2.0 (the \"License\");\n" +
            "// you may not use this file except in compliance with the License.\n" +
            "// You may obtain a copy of the License at\n" +
            "//\n" +
            "//     http://www.apache.org/licenses/LICENSE-2.0\n" +
            "//\n" +
            "// Unless required by applicable law or agreed to in writing, software\n" +
            "// distributed under the License is distributed on an \"AS IS\" BASIS,\n" +
            "// WITHOUT WARRANTIES OR CONDITIONS OF ANY KIND, either express or implied.\n" +
            "// See the License for the specific language governing permissions and\n" +
            "// limitations under the License.\n" +
            "\n";

        public const string Usage =
            "Usage: ApplyLicenseHeader <directory>\n" +
            "Puts the Apache License 2.0 header at the top of every *.cs file under <directory>.";
    }
}
