using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;

// Collects the variables and table variables declared in a SQL script and remembers the statement being processed.
internal sealed class DeclareVariableCollector : PositionFilterVisitor {
   /// <summary>
   /// This is only consulted when ignorePosition is false; in that mode the first containing
   /// statement wins.
   /// </summary>
   private bool statementFound;
   /// <summary>
   /// When this is true, every visited statement overwrites the current one, so the last statement
   /// visited is the one kept.
   /// </summary>
   private bool ignorePosition;

   // Private field to hold the TSqlStatement (SQL statement) to be processed.
   private TSqlStatement currentStatement;

   // Private field for holding the list of declared variables.
   private List<ColumnInfo> variables;

   // Constructor that takes the position (line and column) used to find the current statement.
   public DeclareVariableCollector(int line, int column)
      : base(line, column) {
      // Initializes the list of ColumnInfo objects.
      this.SetVariables(new List<ColumnInfo>());
   }

   // Constructor that takes a boolean indicating whether every statement is taken regardless of its position.
   public DeclareVariableCollector(bool ignorePosition)
      : this(-1, -1) {
      // Assigns the value of ignorePosition to the corresponding field.
      this.ignorePosition = ignorePosition;
   }

   // Method to retrieve the current TSqlStatement being processed.
   public TSqlStatement GetCurrentStatement() {
      // This is null when no statement contained the position, or when the script had no
      // statements.
      return this.currentStatement;
   }

   // Method to set the current TSqlStatement.
   private void SetCurrentStatement(TSqlStatement tSqlStatement) {
      // Assigns the given TSqlStatement to the current statement field.
      this.currentStatement = tSqlStatement;
   }

   // Method to retrieve the list of ColumnInfo objects.
   public List<ColumnInfo> GetVariables() {
      // This returns the live list rather than a copy, so changes made by callers affect the
      // collected results.
      return this.variables;
   }

   // Method to set the list of ColumnInfo objects.
   private void SetVariables(List<ColumnInfo> list) {
      // Assigns the given list to the variables field.
      this.variables = list;
   }

   // Visits a TSqlStatement and determines whether it contains the position, then processes it accordingly.
   public override void Visit(TSqlStatement statement) {
      // Checks if the position is ignored.
      if (this.ignorePosition) {
         // If it is, sets the current statement.
         this.SetCurrentStatement(statement);
      }
      else {
         // Check if the current statement contains the position and process accordingly.
         if (!this.statementFound) {
            // Only the first statement whose range contains the position is kept, because
            // statementFound stops later statements, including nested ones visited afterwards,
            // from replacing it.
            if (this.ContainsPosition(statement)) {
               this.SetCurrentStatement(statement);
               // Once this is set it is never reset, so reusing one collector for a second script
               // keeps the first match and finds nothing new.
               this.statementFound = true;
            }
         }
      }

      // Calls the base visit method to ensure standard processing continues.
      base.Visit(statement);
   }

   // Visits a DeclareTableVariableBody and processes it to create a ColumnInfo.
   public override void Visit(DeclareTableVariableBody body) {
      // Creates a new instance of ColumnInfo.
      ColumnInfo variable = new ColumnInfo();

      // Sets both the Name and VariableName to the name of the declared table variable.
      variable.Name = body.VariableName.Value;

      // Sets whether the body is a table definition to true.
      variable.IsDerived = true;

      // Assigns a quoted version of the variable name to the QuotedName property.
      variable.QuotedName = this.WrapInQuotes(body.VariableName.Value, body.VariableName.QuoteType);

      // Iterates through each column definition in the body.
      foreach (ColumnDefinition columnDefinition in body.Definition.ColumnDefinitions) {
         // Adds the column name, quoted as declared, to the list of column names.
         variable.ColumnList.Add(this.WrapInQuotes(columnDefinition.ColumnIdentifier.Value, columnDefinition.ColumnIdentifier.QuoteType));
      }

      // VariableName is assigned only after the column loop; for a table variable it holds the
      // variable name itself, which is the same value placed in Name above.
      variable.VariableName = body.VariableName.Value;

      // Adds the ColumnInfo to the collected variables.
      this.GetVariables().Add(variable);
   }

   // Visits a DeclareVariableElement and processes it to create a ColumnInfo when its data type is a user data type.
   public override void Visit(DeclareVariableElement element) {
      // Checks if the data type of the element is a user data type.
      if (element.DataType is UserDataTypeReference) {
         // Creates a new instance of ColumnInfo.
         ColumnInfo variable = new ColumnInfo();

         // Sets Name to the base identifier value of the data type name.
         variable.Name = element.DataType.Name.BaseIdentifier.Value;

         // Sets VariableName to the variable name value in the element.
         variable.VariableName = element.VariableName.Value;

         // Sets the quoted version of the data type name.
         variable.QuotedName = this.WrapInQuotes(element.DataType.Name.BaseIdentifier.Value, element.DataType.Name.BaseIdentifier.QuoteType);

         // If there is a server identifier, stores its quoted and plain value.
         if (element.DataType.Name.ServerIdentifier != null) {
            // The server part is stored twice: QuotedServer receives the quoted form and Server the raw
            // value, so callers can use either one without re-parsing.
            string server = element.DataType.Name.ServerIdentifier.Value;
            variable.QuotedServer = this.WrapInQuotes(server, element.DataType.Name.ServerIdentifier.QuoteType);
            variable.Server = server;
         }

         // If there is a database identifier, processes it and stores the database name and quote.
         if (element.DataType.Name.DatabaseIdentifier != null) {
            // QuotedDatabase receives the database part in quoted form and Database receives it
            // raw; both stay unset when the type name has no database part.
            variable.QuotedDatabase = this.WrapInQuotes(element.DataType.Name.DatabaseIdentifier.Value, element.DataType.Name.DatabaseIdentifier.QuoteType);
            variable.Database = element.DataType.Name.DatabaseIdentifier.Value;
         }

         // If there is a schema identifier, processes it and stores the schema name and quote.
         if (element.DataType.Name.SchemaIdentifier != null) {
            // The schema part goes into QuotedSchema (quoted) and Schema (raw), as for a table name.
            variable.QuotedSchema = this.WrapInQuotes(element.DataType.Name.SchemaIdentifier.Value, element.DataType.Name.SchemaIdentifier.QuoteType);
            variable.Schema = element.DataType.Name.SchemaIdentifier.Value;
         }

         // Adds the ColumnInfo to the collected variables.
         this.GetVariables().Add(variable);
      }

      // Calls the base visit method to ensure standard processing continues.
      base.Visit(element);
   }
}
