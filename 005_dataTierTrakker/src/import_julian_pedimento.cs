/*
 * Imports a pedimento from a pipe-delimited text file into the database. process_from_file reads
 * the file line by line and keys each record on its first three characters. It fills the inherited
 * Pedimento properties from the 501, 505 and 506 records and queues one contribution for each 510
 * record. After reading, it opens a transaction, saves the pedimento and its contributions only
 * when no pedimento with the same number exists, and commits. get_local_julian_files lists
 * candidate files in a folder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;

using lanriDor;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class import_julian_pedimento : Pedimento
    {
        /// <summary>
        /// One parsed 510 record, with its ids already resolved from the contribution and
        /// payment-method keys.
        /// </summary>
        private struct type_510_contribution
        {
            public int contribution_id;
            public int payment_type_id;
            public decimal amount;
        }
        /// <summary>
        /// Contributions gathered while reading and written after the pedimento is registered;
        /// process_from_file recreates it on each call.
        /// </summary>
        private BindingList<type_510_contribution> myContribution;

        public string process_from_file(string input_julian_file)
        {
            Parameters myParameters = new Parameters(this.myConn);
            myContribution = new BindingList<type_510_contribution>()
            {
                AllowEdit = true,
                AllowRemove = true,
                AllowNew = true
            };

            // Holds the bare file name until a 501 header replaces it with the full path.
            this.origin_julian_file = Path.GetFileName(input_julian_file);
            
            // Get Parameters
            myParameters.id_parameter = 1;
            myParameters.consultar();


            // The reader is closed after the loop, or in the catch below when a record throws.
            StreamReader myStreamReader = new StreamReader(input_julian_file);
            try
            {
                string line;
                decimal total_value = 0;
                while ((line = myStreamReader.ReadLine()) != null)
                {
                    // Fields are split before the empty-line check. s[0] holds the record type,
                    // and the field indexes below count from it.
                    string[] s = line.Split('|');

                    // This is tyhe end of the file which has some codes that should not be processed.
                    if (line == "")
                    {
                        break;
                    }

                    // A line shorter than three characters makes Substring throw, which ends the
                    // import through the outer catch.
                    string type_reg = line.Substring(0, 3);
                    switch (type_reg)
                    {
                        case "501":
                            //identify a type 1 pedimetno
                            if (s[4].ToString() == "1") // Pedimento is type 1
                            {
                                // The file's tax id must match the taxid of parameter 1, loaded
                                // above, or the import stops.
                                if (s[8].ToString() == myParameters.taxid)
                                {
                                    // The pedimento number joins fields 1 and 2 with no separator.
                                    this.pedimentoNo = string.Format("{0}{1}", s[1], s[2]);
                                    this.cveped = s[5].ToString();
                                    this.rate_change = Convert.ToDecimal(s[10]);
                                    string aduana_sec = s[3].ToString();
                                    AduanaSeccion myaduanaSeccion = new AduanaSeccion(this.myConn);
                                    myaduanaSeccion.aduana_sec = aduana_sec;
                                    myaduanaSeccion.consultar();
                                    this.aduana_id = myaduanaSeccion.id_aduana;

                                    //Store file name in property
                                    this.origin_julian_file = input_julian_file;

                                    myaduanaSeccion = null;
                                }
                                else
                                {
                                    throw new Exception("file Error, Taxid is wrong");
                                }
                            }
                            else
                            {
                                throw new Exception("file Error, Pedimento type is wrong");
                            }


                            break;

                        // Field 6 of each 505 record is added to value_us_dlls, so several 505
                        // lines are summed.
                        case "505":
                            //Identificar El valor en DLLS

                            this.value_us_dlls = this.value_us_dlls + Convert.ToDecimal(s[6]);

                            break;

                        case "506":
                            //fecha de pago, o tal vez importacion definitiva

                            if (s[2].ToString() == "1")
                            {
                                // Only records whose field 2 is "1" set the date. Characters 0-1,
                                // 2-3 and 4-7 of field 3 are joined with dashes, so "AABBCCCC"
                                // becomes "AA-BB-CCCC", and Convert.ToDateTime reads that in the
                                // current culture.
                                this.pedimentoDate = Convert.ToDateTime(string.Format("{0}-{1}-{2}", s[3].Substring(0, 2), s[3].Substring(2, 2), s[3].Substring(4, 4)));
                            }

                            break;

                        // Inside this switch, a local TblContribution named myContribution hides
                        // the field of the same name, hence this.myContribution when queuing. The
                        // keys in fields 2 and 3 become ids, and the amount from field 4 is also
                        // added to value_contrib.
                        case "510":
                            //Identificar El Look up de aduanas y buscar las contribuciones y tipos de pago

                            TblContribution myContribution = new TblContribution(this.myConn);
                            myContribution.key = s[2].ToString();
                            myContribution.showResult();

                            TblPaymentMetod myPaymentMetod = new TblPaymentMetod(this.myConn);
                            myPaymentMetod.key = s[3].ToString();
                            myPaymentMetod.showResult();

                            type_510_contribution myType_510_contribution = new type_510_contribution
                            {
                                contribution_id = (int)myContribution.id,
                                payment_type_id = (int)myPaymentMetod.id,
                                amount = Convert.ToDecimal(s[4])
                            };
                            value_contrib = value_contrib + myType_510_contribution.amount;

                            this.myContribution.Add(myType_510_contribution);

                            myContribution = null;
                            myPaymentMetod = null;

                            break;
                        default:
                            //Las otras líneas se desprecian, por el momento
                            break;
                        }
                }
                // Closed before the transaction, so the file is no longer held open while saving.
                myStreamReader.Close();
                myConn.iniciaTransaction();
                try
                {
                    this.status_id = 5;
                    // Dollar value times exchange rate; for example, 1000 × 20.5 = 20500.
                    this.customs_value = this.value_us_dlls * rate_change;

                    Pedimento my_ped = new Pedimento()
                    {
                        myConn = this.myConn,
                        pedimentoNo = this.pedimentoNo,
                        origin_julian_file = input_julian_file
                    };

                    // When a pedimento with this number already exists, nothing is saved, yet the
                    // transaction still commits and the number is returned.
                    if(my_ped.consultar().Rows.Count <= 0)
                    {
                        this.registrar("Pedimento");
                        PedimentoContribution my_ped_contrib = new PedimentoContribution(this.myConn)
                        {
                            id_pedimento = this.id_pedimento
                        };
                        // Deletes any contributions stored under the new id before the queued ones
                        // are written. The same object is reused, and only amount, contribution
                        // and payment_type change on each pass.
                        my_ped_contrib.deleteData();
                        my_ped_contrib.id_pedimento = this.id_pedimento;
                        for (int i = 0; i < myContribution.Count; i++)
                        {
                            my_ped_contrib.amount = myContribution[i].amount;
                            my_ped_contrib.contribution = myContribution[i].contribution_id;
                            my_ped_contrib.payment_type = myContribution[i].payment_type_id;
                            my_ped_contrib.saveData();
                        }
                    }
                    myConn.commitTransaction();
                }
                catch (Exception)
                {
                    // Any error while saving is rolled back and rethrown, so the caller gets no
                    // pedimento number for a declaration that was not saved.
                    myConn.rollBackTransaction();
                    throw;
                }
            } 
            catch(Exception ex)
            {
                myStreamReader.Close();
                // Parse, header and save errors come back with "Input file Error..." in front of
                // the original message.
                throw new Exception(string.Format("Input file Error...{0}",ex.Message));
            }
            return this.pedimentoNo;
        }

        /// <summary>
        /// Returns the full paths of files directly in path that match pattern, without searching
        /// subfolders; a missing folder gives an empty list.
        /// </summary>
        public List<string> get_local_julian_files(string path, string pattern)
        {
            List<string> julian_files_list = new List<string>();
            if(Directory.Exists(path))
            {
                foreach (string files in Directory.GetFiles(path, pattern))
                {
                    julian_files_list.Add(files);
                }
            }
                
            return julian_files_list;
        }
    }
}
