CREATE DATABASE IF NOT EXISTS belvivan;
CREATE USER IF NOT EXISTS 'renmeria'@'localhost' IDENTIFIED BY 'renmeria';
GRANT ALL ON belvivan.* TO 'renmeria'@'localhost';
USE belvivan;
CREATE TABLE IF NOT EXISTS ContractRequirements (Id BIGINT AUTO_INCREMENT PRIMARY KEY, ContractNumber TEXT,
  Customer VARCHAR(200), Status VARCHAR(100), Amount DECIMAL(18,2) NOT NULL, DueDate DATETIME);
CREATE TABLE IF NOT EXISTS Columns (Id INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(100) UNIQUE, Title TEXT,
  Type TEXT, `Order` INT NOT NULL);
CREATE TABLE IF NOT EXISTS SelectOptions (Id BIGINT AUTO_INCREMENT PRIMARY KEY, ColumnId INT NOT NULL, Value TEXT);
CREATE TABLE IF NOT EXISTS Roles (Id INT AUTO_INCREMENT PRIMARY KEY, Name TEXT);
CREATE TABLE IF NOT EXISTS UserRoles (Id BIGINT AUTO_INCREMENT PRIMARY KEY, UserName VARCHAR(100), RoleId INT NOT NULL);
INSERT IGNORE INTO Columns (Name, Title, Type, `Order`) VALUES ('ContractNumber', 'Contract number', 'text', 1),
  ('Customer', 'Customer', 'text', 2), ('Status', 'Status', 'select', 3), ('Amount', 'Amount', 'number', 4),
  ('DueDate', 'Due date', 'date', 5);
