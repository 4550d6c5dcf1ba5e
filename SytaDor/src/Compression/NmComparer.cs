/*
 * Compares two directory trees and reports the first difference found. CompareDirs walks both
 * trees breadth-first in step, pairs subdirectories and files by their position in the listings,
 * and checks directory names, subdirectory counts and file counts; IsIdenticalFiles then checks
 * each file pair by name, length and content hash. The report starts as COMPLETED_SUCCESSFULLY,
 * and the walk stops as soon as it changes. IsVersionEqualOrGreater is a separate helper that
 * compares two four-part dotted version strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace SytaDor.Compression
{
    public class NmComparer
    {         
        public NmComparerReport CompareDirs(string dir1Path, string dir2Path) 
        {
            NmComparerReport result = new NmComparerReport( NmComparerReport.ReportResults.COMPLETED_SUCCESSFULLY );
            // The two queues are dequeued together, so the n-th directory of one tree is paired
            // with the n-th of the other. Subdirectories are enqueued only after their counts
            // match, which keeps both queues the same length.
            Queue<DirectoryInfo> dir1s = new Queue<DirectoryInfo>();
            Queue<DirectoryInfo> dir2s = new Queue<DirectoryInfo>();
            dir1s.Enqueue( new DirectoryInfo( dir1Path ) );
            dir2s.Enqueue( new DirectoryInfo( dir2Path ) );

            // The loop ends when either queue is empty or when any check sets a failure report.
            // Each pass re-checks that both root paths still exist; if either is missing, the
            // report becomes DIRECTORY_DOES_NOT_EXIST and the loop ends.
            while ((dir1s.Count > 0) && (dir2s.Count > 0) && result.Results == NmComparerReport.ReportResults.COMPLETED_SUCCESSFULLY)
            {
                //Make sure target directories exist.
                if (Directory.Exists(dir1Path) && Directory.Exists(dir2Path))
                {
                    //If the directory does not exist, exception would be thrown.
                    DirectoryInfo dir1 = dir1s.Dequeue();
                    // Roots are recognized by comparing FullName with the path strings exactly as
                    // they were passed in.
                    DirectoryInfo dir2 = dir2s.Dequeue();

                    //The target directories are compared without comparing their names
                    if (dir1.FullName.Equals(dir1Path) == dir2.FullName.Equals(dir2Path))
                    {
                        // The root pair is compared regardless of its names. Every deeper pair
                        // must have names equal by ordinal, case-sensitive comparison, so Logs and
                        // logs give DIRECTORY_NAME_MISMATCH.
                        if ( dir1.FullName.Equals(dir1Path) || dir1.Name.Equals( dir2.Name ) )
                        {
                            // Same Dir names.  Check dir count.
                            if ( dir1.GetDirectories().Count() == dir2.GetDirectories().Count() )
                            {
                                //Add sub-directories of directory 1
                                foreach ( DirectoryInfo fi in dir1.GetDirectories() )
                                {
                                    // Subdirectories are queued in the order GetDirectories
                                    // returns them, and the name check on a later pass catches
                                    // pairs that line up differently.
                                    dir1s.Enqueue( fi );
                                }

                                //Add sub-directories of directory 2
                                foreach ( DirectoryInfo fi in dir2.GetDirectories() )
                                {
                                    dir2s.Enqueue( fi );
                                }

                                //Now compare all files under this folder
                                FileInfo[] dir1Files = dir1.GetFiles();
                                // Files are also paired by index, so both listings must come back
                                // in matching order for equal trees to pass.
                                FileInfo[] dir2Files = dir2.GetFiles();

                                if ( dir1Files.Count() == dir2Files.Count() )
                                {
                                    //i. Start comparing
                                    for ( int i = 0; i < dir1Files.Count(); i++ )
                                    {
                                        FileInfo fi1 = dir1Files[ i ];
                                        FileInfo fi2 = dir2Files[ i ];
                                        // The first failing pair's report replaces the result. The
                                        // break leaves only the for loop, and the while condition
                                        // then ends the walk.
                                        NmComparerReport compareResult = this.IsIdenticalFiles( fi1, fi2 );
                                        if ( compareResult.Results != NmComparerReport.ReportResults.COMPLETED_SUCCESSFULLY )
                                        {
                                            result = compareResult;
                                            break;
                                        }
                                    }//end file for
                                }
                                else
                                {
                                    //ii. File count mismatch
                                    result = new NmComparerReport( NmComparerReport.ReportResults.DIRECTORY_FILE_COUNT_MISMATCH,
                                                                    dir1.FullName, dir2.FullName );
                                }
                            } //end dir-count == dir-count if
                            else
                            {
                                //iii. Dir count mismatch
                                result = new NmComparerReport( NmComparerReport.ReportResults.DIRECTORY_COUNT_MISMATCH,
                                                                dir1.FullName, dir2.FullName );
                            }
                        } //end dir-name-compare if
                        else
                        {
                            //iv. dir-name mismatch
                            result = new NmComparerReport( NmComparerReport.ReportResults.DIRECTORY_NAME_MISMATCH,
                                dir1.FullName, dir2.FullName );
                        }
                    }//end real-dir if
                } //end dir-existence if
                else
                {
                    //v. directory does not exist
                    result = new NmComparerReport( NmComparerReport.ReportResults.DIRECTORY_DOES_NOT_EXIST,
                                                    dir1Path, dir2Path );
                }//end not exist
            } //end while
            // Success means every pair visited matched; a failure report carries the two paths
            // where the walk stopped.
            return result;
        }

        /// <summary>
        /// Checks run from cheapest to dearest: a name or length mismatch returns without opening
        /// either file, so only same-named, same-length files are hashed.
        /// </summary>
        private NmComparerReport IsIdenticalFiles(FileInfo fi1, FileInfo fi2)
        {
            NmComparerReport report = new NmComparerReport( NmComparerReport.ReportResults.COMPLETED_SUCCESSFULLY );
            if (fi1.Name.Equals(fi2.Name))
            {
                if (fi1.Length == fi2.Length)
                {
                    // HashAlgorithm.Create() gives the platform's default algorithm, and the same
                    // instance hashes both streams one after the other.
                    HashAlgorithm hash = HashAlgorithm.Create();
                    byte[] hash1,hash2 ;
                    // FileShare.ReadWrite lets the files be opened even while another process has
                    // them open for writing.
                    using ( FileStream fileStream1 = new FileStream( fi1.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite ) )
                    {
                        using ( FileStream fileStream2 = new FileStream( fi2.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite ) )
                        {
                            hash1 = hash.ComputeHash( fileStream1 );
                            hash2 = hash.ComputeHash( fileStream2 );
                        }
                    }

                    // The hashes are compared as hyphenated hex strings from
                    // BitConverter.ToString, such as "0A-FF", so equal bytes give equal strings.
                    if (BitConverter.ToString(hash1) != BitConverter.ToString(hash2))
                    {
                        report = new NmComparerReport( NmComparerReport.ReportResults.FILE_HASH_MISMATCH,
                                                        fi1.FullName, fi2.FullName );
                    }
                }
                else
                {
                    report = new NmComparerReport( NmComparerReport.ReportResults.FILE_SIZE_MISMATCH,
                                                    fi1.FullName, fi2.FullName );
                }
            }
            else
            {
                report = new NmComparerReport( NmComparerReport.ReportResults.FILE_NAME_MISMATCH,
                                                fi1.FullName, fi2.FullName );
            }
            return report;
        }

        /// <summary>
        /// Check if ver1 is equal to or later than ver2.
        /// </summary>
        /// <param name="ver1">Firmware version a.b.c.d format number.</param>
        /// <param name="ver2">Firmware version a.b.c.d format number.</param>
        /// <returns></returns>
        public bool IsVersionEqualOrGreater(String ver1, String ver2)
        {
            // Stays false when either string does not split into exactly four parts, such as
            // "1.2.3".
            bool isEqualOrGreater = false;
            // A null or empty ver2 counts as satisfied and returns true without reading ver1.
            if ( !String.IsNullOrEmpty( ver2 ) )
            {
                int[] verNumber1 = new int[ 4 ];
                int[] verNumber2 = new int[ 4 ];

                String[] ver1Corps = ver1.Split( '.' );
                String[] ver2Corps = ver2.Split( '.' );
                if ( ver1Corps.Length == 4 && ver2Corps.Length == 4 )
                {
                    // Int32.Parse throws on a non-numeric part such as "1.2.x.4" rather than
                    // returning false.
                    for ( int i = 0; i < 4; i++ )
                    {
                        verNumber1[ i ] = Int32.Parse( ver1Corps[ i ] );
                        verNumber2[ i ] = Int32.Parse( ver2Corps[ i ] );
                    }

                    if ( verNumber1[ 0 ] == verNumber2[ 0 ] )
                    {
                        if ( verNumber1[ 1 ] == verNumber2[ 1 ] )
                        {
                            if ( verNumber1[ 2 ] > verNumber2[ 2 ] )
                            {
                                isEqualOrGreater = true;
                            }
                            else if ( verNumber1[ 2 ] == verNumber2[ 2 ] )
                            {
                                // Only the last part uses >=, so identical versions return true.
                                if ( verNumber1[ 3 ] >= verNumber2[ 3 ] )
                                {
                                    isEqualOrGreater = true;
                                }
                            }
                        }
                        else if ( verNumber1[ 1 ] > verNumber2[ 1 ] )
                        {
                            isEqualOrGreater = true;
                        }
                    }
                    else if ( verNumber1[ 0 ] > verNumber2[ 0 ] )
                    {
                        isEqualOrGreater = true;
                    }
                }
            }
            else
            {
                isEqualOrGreater = true;
            }
            return isEqualOrGreater;
        }
    }
}
