-- The passengers window's database on MariaDB, loaded as root by setup.sh; safe to load twice.
CREATE DATABASE IF NOT EXISTS payaneh CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'payaneh'@'localhost' IDENTIFIED BY 'payaneh';
GRANT ALL ON payaneh.* TO 'payaneh'@'localhost';
USE payaneh;
CREATE TABLE IF NOT EXISTS tblbus (Code INT PRIMARY KEY, Zarfiyat INT);
CREATE TABLE IF NOT EXISTS tblMosafer (Code INT, Name VARCHAR(50), Family VARCHAR(50), CodeMelli VARCHAR(50), Tell VARCHAR(50), sandali VARCHAR(50), PRIMARY KEY (Code, sandali));
-- No window of this program adds buses: these are the terminal's buses and their capacities.
INSERT IGNORE INTO tblbus (Code, Zarfiyat) VALUES (1, 40), (2, 25), (3, 30);
