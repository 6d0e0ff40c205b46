using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

namespace Gateway.WebServiceToolkitVersion2
{
   /// <summary>
   /// Provides very simple dbProviderFactory based data access for a web service,
   /// returns all results to a single table.
   /// </summary>
   public class GenericDataAccess 
   {
    
      /// <summary>
      /// Provides an empty DbCommand object for the
      /// specific data provider you are using (OleDb, Oracle, etc)
      /// </summary>
      /// <returns>An empty DbCommand object</returns>
      public static DbCommand GetDbCommand()
      {
       // get the provider factory
         DbProviderFactory factory = DbProviderFactories.GetFactory(ToolKitConfiguration.DbProviderName);

         // create the DbCommand object 
         DbCommand comm = factory.CreateCommand();

         // create the connection object and add it to the command object 
         DbConnection conn =  factory.CreateConnection();
                 
         // Each call builds a new, unopened connection. ExecuteCommand opens it and closes it
         // again, so the command holds no open connection until it is run.
         conn.ConnectionString = ToolKitConfiguration.ConnectionString;
         
         comm.Connection = conn;
         
         return comm;   
      }
      /// <summary>
      /// Gets the appropriate adapter for reading results from the value specified in config file
      /// </summary>
      public static DbDataAdapter GetDbAdapter()
      {
          // The provider name comes from the ServiceData connection string. A name not registered
          // with DbProviderFactories makes GetFactory throw.
          DbProviderFactory factory = DbProviderFactories.GetFactory(ToolKitConfiguration.DbProviderName);                    
          DbDataAdapter newAdapter = factory.CreateDataAdapter();
          return newAdapter;        
          
      }
      /// <summary>
      /// Executes passed in command
      /// </summary>
      /// <param name="command">Command to execute</param>
      /// <returns>Datatable containing search resuts</returns>
      public static DataTable ExecuteCommand(DbCommand command)
      {         
         // The connection is closed in finally whether loading succeeds or throws, so the same
         // command can be executed again later.
         try
         {
            // Open the connection
            command.Connection.Open();
                                    
            // Execute the query and obtain the results in a DataReader
            DbDataReader dr = command.ExecuteReader();
            // Store results in a data table
            DataTable resultsTable = new DataTable(); 
            // load results into table
            resultsTable.Load(dr);
            // close the reader
            dr.Close();
            return resultsTable;
         }
         catch (Exception e)
         {
            throw e;
         }
         finally
         {
            // close the connection
            command.Connection.Close();
         }         
      }
      /// <summary>
      /// Executes a list of commands and returns all table in a dataset
      /// </summary>
      public static DataSet ExecuteCommands(List<DbCommand> commands)
      {
          DataSet returnSet = new DataSet();
          // Tables are added in command order, so Tables[0] belongs to the first command. An empty
          // list gives an empty DataSet, and a failing command stops the loop and propagates.
          foreach (DbCommand command in commands)
          {
              returnSet.Tables.Add(ExecuteCommand(command));
          }
          return returnSet;      
      }
   }
}
