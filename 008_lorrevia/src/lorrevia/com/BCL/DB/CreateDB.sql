// Database {0}: data file {1} of {2} MB, log file {3} of {4} MB (run on master).
CREATE DATABASE [{0}]
ON PRIMARY ( NAME = N'{0}', FILENAME = N'{1}', SIZE = {2}MB, FILEGROWTH = 10% )
LOG ON ( NAME = N'{0}_log', FILENAME = N'{3}', SIZE = {4}MB, FILEGROWTH = 10% )
