-- Brivitro repository schema (version 3.0). RepositoryCreator runs it after CREATE DATABASE / USE,
-- one batch per GO line.
CREATE TABLE [version] (
    [version] int NOT NULL,
    [update] int NOT NULL
)
GO
INSERT INTO [version] ([version], [update]) VALUES (3, 0)
GO
CREATE TABLE [databases] (
    [database_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [type] nvarchar(20) NOT NULL,
    [name] nvarchar(128) NULL,
    [title] nvarchar(250) NOT NULL,
    [description] nvarchar(max) NULL,
    [host] nvarchar(250) NULL,
    [user] nvarchar(128) NULL,
    [password] nvarchar(128) NULL,
    [port] nvarchar(10) NULL,
    [service_name] nvarchar(128) NULL,
    [windows_authentication] bit NULL,
    [use_different_schema] bit NULL
)
GO
CREATE TABLE [modules] (
    [module_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [database_id] int NOT NULL REFERENCES [databases] ([database_id]),
    [title] nvarchar(250) NOT NULL,
    [description] nvarchar(max) NULL
)
GO
CREATE TABLE [tables] (
    [table_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [database_id] int NOT NULL REFERENCES [databases] ([database_id]),
    [schema] nvarchar(128) NULL,
    [name] nvarchar(128) NOT NULL,
    [title] nvarchar(250) NULL,
    [description] nvarchar(max) NULL,
    [object_type] nvarchar(20) NOT NULL,
    [definition] nvarchar(max) NULL,
    [status] nvarchar(20) NULL,
    [dbms_last_modification_date] datetime NULL,
    [synchronization_date] datetime NULL
)
GO
CREATE TABLE [procedures] (
    [procedure_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [database_id] int NOT NULL REFERENCES [databases] ([database_id]),
    [schema] nvarchar(128) NULL,
    [name] nvarchar(128) NOT NULL,
    [title] nvarchar(250) NULL,
    [description] nvarchar(max) NULL,
    [object_type] nvarchar(20) NOT NULL,
    [function_type] nvarchar(50) NULL,
    [definition] nvarchar(max) NULL,
    [status] nvarchar(20) NULL,
    [dbms_last_modification_date] datetime NULL,
    [synchronization_date] datetime NULL
)
GO
CREATE TABLE [modules_tables] (
    [module_id] int NOT NULL REFERENCES [modules] ([module_id]),
    [table_id] int NOT NULL REFERENCES [tables] ([table_id]),
    PRIMARY KEY ([module_id], [table_id])
)
GO
CREATE TABLE [modules_procedures] (
    [module_id] int NOT NULL REFERENCES [modules] ([module_id]),
    [procedure_id] int NOT NULL REFERENCES [procedures] ([procedure_id]),
    PRIMARY KEY ([module_id], [procedure_id])
)
GO
CREATE TABLE [columns] (
    [column_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [table_id] int NOT NULL REFERENCES [tables] ([table_id]),
    [ordinal_position] int NULL,
    [name] nvarchar(128) NOT NULL,
    [title] nvarchar(250) NULL,
    [datatype] nvarchar(128) NULL,
    [data_length] nvarchar(50) NULL,
    [nullable] bit NULL,
    [constraint_type] nvarchar(1) NULL,
    [description] nvarchar(max) NULL,
    [default_def] nvarchar(max) NULL,
    [identity_def] nvarchar(max) NULL,
    [status] nvarchar(20) NULL
)
GO
CREATE TABLE [parameters] (
    [parameter_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [procedure_id] int NOT NULL REFERENCES [procedures] ([procedure_id]),
    [ordinal_position] int NULL,
    [name] nvarchar(128) NULL,
    [datatype] nvarchar(128) NULL,
    [data_length] nvarchar(50) NULL,
    [parameter_mode] nvarchar(10) NULL,
    [description] nvarchar(max) NULL,
    [status] nvarchar(20) NULL
)
GO
CREATE TABLE [tables_relations] (
    [table_relation_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [fk_table_id] int NOT NULL REFERENCES [tables] ([table_id]),
    [pk_table_id] int NOT NULL REFERENCES [tables] ([table_id]),
    [name] nvarchar(128) NULL,
    [description] nvarchar(max) NULL,
    [update_rule] nvarchar(20) NULL,
    [delete_rule] nvarchar(20) NULL,
    [source] nvarchar(10) NULL,
    [status] nvarchar(20) NULL
)
GO
CREATE TABLE [tables_relations_columns] (
    [table_relation_id] int NOT NULL REFERENCES [tables_relations] ([table_relation_id]),
    [column_fk_id] int NOT NULL REFERENCES [columns] ([column_id]),
    [column_pk_id] int NOT NULL REFERENCES [columns] ([column_id]),
    [ordinal_position] int NULL
)
GO
CREATE TABLE [unique_constraints] (
    [unique_constraint_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [table_id] int NOT NULL REFERENCES [tables] ([table_id]),
    [name] nvarchar(128) NULL,
    [primary_key] bit NOT NULL,
    [disabled] bit NULL,
    [description] nvarchar(max) NULL,
    [source] nvarchar(10) NULL,
    [status] nvarchar(20) NULL
)
GO
CREATE TABLE [unique_constraints_columns] (
    [unique_constraint_id] int NOT NULL REFERENCES [unique_constraints] ([unique_constraint_id]),
    [column_id] int NOT NULL REFERENCES [columns] ([column_id]),
    [ordinal_position] int NULL
)
GO
CREATE TABLE [triggers] (
    [trigger_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [table_id] int NOT NULL REFERENCES [tables] ([table_id]),
    [name] nvarchar(128) NOT NULL,
    [before] bit NULL,
    [after] bit NULL,
    [instead_of] bit NULL,
    [on_insert] bit NULL,
    [on_update] bit NULL,
    [on_delete] bit NULL,
    [disabled] bit NULL,
    [definition] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [status] nvarchar(20) NULL
)
GO
CREATE TABLE [ignored_objects] (
    [database_id] int NOT NULL REFERENCES [databases] ([database_id]),
    [schema] nvarchar(128) NULL,
    [name] nvarchar(128) NOT NULL,
    [object_type] nvarchar(20) NOT NULL
)
GO
CREATE TABLE [licenses] (
    [login] nvarchar(128) NOT NULL PRIMARY KEY,
    [user_name] nvarchar(250) NULL,
    [key] nvarchar(max) NULL,
    [host] nvarchar(250) NULL,
    [host2] nvarchar(250) NULL,
    [host1_last_login] datetime NULL,
    [host2_last_login] datetime NULL
)
GO
CREATE ROLE [users]
GO
GRANT SELECT ON [version] TO [users]
GO
GRANT SELECT, UPDATE ON [licenses] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [databases] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [modules] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [tables] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [procedures] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [modules_tables] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [modules_procedures] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [columns] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [parameters] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [tables_relations] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [tables_relations_columns] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [unique_constraints] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [unique_constraints_columns] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [triggers] TO [users]
GO
GRANT SELECT, INSERT, UPDATE, DELETE ON [ignored_objects] TO [users]
GO
