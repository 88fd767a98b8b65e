 using System.Collections.Generic;
 using ICSharpCode.SharpZipLib.Checksum;
 using ICSharpCode.SharpZipLib.Zip;
 
 //zip压缩解压缩类
 //该类依赖库ICSharpCode.SharpZipLib.dll
 namespace SelbeDor
 {
     public class Zip
     {
         private const int BufferSize = 4096;

         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnZipFile(string zipFileName, string destFileName)
        {
        }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpZipFiles(string zipFileName, string destPath)
        {
        }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ZipFile(string srcFileName, string zipFileName)
        {
        }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ZipFiles(List<string> srcFileGroup, string zipFileName)
        {
        }
    }
}
